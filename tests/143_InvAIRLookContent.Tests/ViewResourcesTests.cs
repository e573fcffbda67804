using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

// The views and resource dictionaries load by pack address ("/Assembly;component/path.xaml"), which
// WPF reads as the BAML entry "path.baml", lower-cased, in the assembly's "Assembly.g.resources".
// WPF does not load under Mono, so the test takes every address the built code holds and looks its
// entry up in the built assemblies; the ribbon contents are the address 144 builds from each ribbon
// the page holds (CommonPage.LoadRibbons: the ribbon's id and "RibbonContent.xaml").
public class ViewResourcesTests
{
    static readonly string[] s_assemblies = { "InvAIRLookContent", "InvAIRLookResources", "InvRibbonUIResources", "WpfAppPage" };

    static string Bin(string file)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
    }

    static HashSet<string> BamlEntries(string assembly)
    {
        HashSet<string> entries = new HashSet<string>();
        using (Stream stream = Assembly.LoadFrom(Bin(assembly + ".dll")).GetManifestResourceStream(assembly + ".g.resources"))
        {
            Assert.NotNull(stream);
            using (ResourceReader reader = new ResourceReader(stream))
                foreach (DictionaryEntry entry in reader)
                    entries.Add((string)entry.Key);
        }
        return entries;
    }

    // the code's string literals are UTF-16 in the assembly's user string heap
    static IEnumerable<string> Addresses(string assembly)
    {
        byte[] bytes = File.ReadAllBytes(Bin(assembly + ".dll"));
        string text = Encoding.Unicode.GetString(bytes) + Encoding.Unicode.GetString(bytes, 1, bytes.Length - 1);
        return Regex.Matches(text, "/(" + string.Join("|", s_assemblies) + ");component/[A-Za-z0-9_./]*")
            .Cast<Match>().Select(m => m.Value).Distinct();
    }

    [Fact]
    public void EveryAddressTheCodeLoads_IsABamlEntry()
    {
        Dictionary<string, HashSet<string>> baml = s_assemblies.ToDictionary(a => a, BamlEntries);
        string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../160_InventorApp/src/InventorApp/inventorpage.xaml");
        string[] ribbonIds = XDocument.Load(page).Descendants().Where(e => e.Name.LocalName == "InvFlowRibbonControl")
            .Select(e => (string)e.Attribute("Id")).ToArray();
        Assert.NotEmpty(ribbonIds);

        List<string> addresses = new List<string>();
        foreach (string assembly in s_assemblies)
            foreach (string address in Addresses(assembly))
            {
                if (address.EndsWith(".xaml"))
                    addresses.Add(address);
                else if (address.EndsWith("/"))
                    addresses.AddRange(ribbonIds.Select(id => address + id + "RibbonContent.xaml"));
            }
        // the ten dictionaries and views of 143, 144's, 145's six, the page, and the ribbons
        Assert.True(addresses.Count >= 18 + ribbonIds.Length, string.Join("\n", addresses));

        List<string> missing = new List<string>();
        foreach (string address in addresses)
        {
            string assembly = address.Substring(1, address.IndexOf(';') - 1);
            string entry = address.Substring(address.IndexOf("component/") + 10).ToLowerInvariant();
            if (!baml[assembly].Contains(entry.Substring(0, entry.Length - 5) + ".baml"))
                missing.Add(address);
        }
        Assert.Empty(missing);
    }
}
