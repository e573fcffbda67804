using System.Collections.Generic;
using System.IO;
using System.Windows.Automation;
using Cube.Utilities;
using Xunit;

namespace Cube.Tests
{
    public class UIElementModelTests
    {
        [Fact]
        public void UiMapRoundTripsThroughSerializer()
        {
            UIElementRoot root = new UIElementRoot();
            UIElementMeta window = new UIElementMeta { VarName = "MainWindow", Name = "Main", ControlType = "Window", CubeControlType = "UIWindow", NameInInfoString = true };
            UIElementMeta button = new UIElementMeta { VarName = "OkButton", Name = "O.", NameMatchType = MatchType.Regex, ControlType = "Button", CubeControlType = "UIButton", NameInInfoString = true, ControlTypeInInfoString = true };
            window.Parent = root;
            button.Parent = window;
            button.UIContainer = window;
            button.UIContainer = root;
            MemoryStream ms = new MemoryStream();
            UIElementRoot.GetSerializer().WriteObject(ms, root);
            ms.Position = 0;
            UIElementMeta back = (UIElementMeta)UIElementRoot.GetSerializer().ReadObject(ms);
            Assert.IsType<UIElementRoot>(back);
            UIElementMeta okButton = back.Nodes[0].Nodes[0];
            Assert.Same(back.Nodes[0], okButton.Parent);
            Assert.Equal("[@Name_re=O.@Type=Button]", okButton.InfoString);
            Assert.Equal("DesktopRoot", okButton.UIContainerPath);
            Assert.StartsWith("OkButton = new UIButton(MainWindow, \"[@Name_re=O.@Type=Button]\"", okButton.Initialize);
        }

        [Fact]
        public void DeclarationEscapesBackslashAndQuoteInInfoString()
        {
            UIElementRoot root = new UIElementRoot();
            UIElementMeta dialog = new UIElementMeta { VarName = "SaveDialog", ReferenceType = UiReferenceTypeEnum.Property, Name = "Save to C:\\new \"Draft\"", ControlType = "Window", CubeControlType = "UIWindow", NameInInfoString = true, ControlTypeInInfoString = true };
            UIElementMeta button = new UIElementMeta { VarName = "OkButton", Name = "OK", ControlType = "Button", CubeControlType = "UIButton" };
            dialog.Parent = root;
            button.Parent = dialog;
            Assert.Contains("savedialog = new SaveDialogClass(Root, this, \"[@Name=Save to C:\\\\new \\\"Draft\\\"@Type=Window]\");", dialog.Declaration);
        }

        [Fact]
        public void HelperBuildsInfoStringAndVarName()
        {
            AutomationElement desktop = AutomationElement.RootElement;
            Assert.Equal("[@Name=Desktop@ClassName=#32769@Type=Pane]", AutomationElementHelper.GetInfoString(desktop));
            Assert.Equal("paneDesktop", AutomationElementHelper.GetVarName(desktop, "{controltype}{automationid}_{name}"));
            Dictionary<InfoStringKeys, bool> flags = new Dictionary<InfoStringKeys, bool> { { InfoStringKeys.Level, true }, { InfoStringKeys.Name, false } };
            Assert.Equal("", AutomationElementHelper.GetInfoString(desktop, new System.Windows.Point(-1, -1), 0, flags));
        }
    }
}
