/*
 * Wrappers that pair vault web service objects with display text. A list box can hold these
 * objects and show a readable line for each one through ToString. Each wrapper keeps the wrapped
 * objects as they were passed in.
 */
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class VaultListBoxFileItem
    {
        private File file = null;

        public File File
        {
            get { return file; }
        }

        public VaultListBoxFileItem(File f)
        {
            file = f;
        }

        public override string ToString()
        {
            // The list shows the vault file's name.
            return file.Name;
        }
    }

    internal class VaultListBoxBOMInstItem
    {
        public BOMInst BOMInst;
        public BOMComp BOMComp;

        public VaultListBoxBOMInstItem(BOMInst inst, BOMComp comp)
        {
            BOMInst = inst;
            BOMComp = comp;
        }

        public override string ToString()
        {
            // The quantity shown is the instance quantity times the component's base quantity. For
            // example, Quant 2 and BaseQty 3 with unit "Each" give "Name (Qty. 6 Each)".
            return BOMComp.Name + " (Qty. " + (BOMInst.Quant * BOMComp.BaseQty) + " " + BOMComp.BaseUOM + ")";
        }
    }

    internal class VaultListBoxBOMCompAttrItem
    {
        public BOMCompAttr BOMCompAttr;
        public BOMProp BOMProp;

        public VaultListBoxBOMCompAttrItem(BOMCompAttr attribute, BOMProp property)
        {
            this.BOMCompAttr = attribute;
            this.BOMProp = property;
        }

        public override string ToString()
        {
            // Shows the property's display name and the attribute value as "name = value".
            return BOMProp.DispName + " = " + BOMCompAttr.Val;
        }
    }

    internal class VaultListBoxPropDefItem
    {
        public PropDef PropDef;

        public VaultListBoxPropDefItem(PropDef propDef)
        {
            this.PropDef = propDef;
        }

        public override string ToString()
        {
            return PropDef.DispName;
        }
    }

    internal class VaultListBoxSrchCondItem
    {
        public SrchCond SrchCond;
        public PropDef PropDef;

        public VaultListBoxSrchCondItem(SrchCond srchCond, PropDef propDef)
        {
            SrchCond = srchCond;
            PropDef = propDef;
        }

        public override string ToString()
        {
            // The operator code is turned into its display name through VaultCondition, giving a
            // line of the form "property operator text".
            string oper = VaultCondition.GetVaultCondition(SrchCond.SrchOper).DisplayName;
            return string.Format("{0} {1} {2}", PropDef.DispName, oper, SrchCond.SrchTxt);
        }
    }

}
