namespace Cube.Utilities
{
    /// <summary>
    /// Produces a multi-part code fragment for the dynamic verification Scanner generator.
    ///  These produce a basic C# dynamic instatiation that lazily instatiates the control
    ///  based on the design of the CUBED-based system.
    /// </summary>
    public class CodeFragments
    {
        /// <summary>
        /// The class structure of the CUBED containered classes.
        /// In this case we don't need to separately specify the cube
        ///  and the info string, the data is gathered automatically.
        /// 
        /// 0 - COntainer class type {TControl).
        /// 1 - The Base class to inherit from (CubedControl / UIObjectControl)
        /// 2 - childinstance instatiations.
        /// 3 - children declaraitons
        /// </summary>
        public const string ClassCubed = @"

    public class {0} : {1}
    {{
        public {0}(RootClass root, UIWindow container, string infoString): base(container, infoString)
        {{
            Root = root;
            Initialize();
        }}

        protected void Initialize()
        {{ {2} }}

        protected RootClass Root {{ get; set; }}

        // control declarations

        {3}
    }}
";

        /// <summary>
        /// Defines all of the properties in a form suitable for inclusion in the generated class.
        /// 0 - The literal name of the object (we generate this based on its ControlType
        /// 1 - The type of the cube (e.g. CubedWindow for a window, CubedButton for a button, etc).
        /// 2 - The member variable name
        /// 3 - The string needed to instantiate the (your) childcube (if any)
        /// 4 - The string that tells you how to find yourself in the AUT's automation tree.
        /// 5 - The property name of the container object to find your object relative to.
        /// </summary>
        public const string Property = @"
        #region {0}

        private {1} {2};

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                if ((null =={2}))
                {{
                    {2} = new {1}(Root, {5}, ""{3}"");
                    {4}
                }}
                return {2};
            }}
        }}

        #endregion
";

        /// <summary>
        /// Defines all of the properties in a form suitable for inclusion in the generated class.
        /// 1 - The type of the control (Non-Web)
        /// 2 - The member variable name
        /// 4 - The string that tells you how to find yourself in the AUT's automation tree.
        /// 5 - The property name of the container object to find your object relative to.
        /// </summary>
        public const string PropertyNoChildren = @"
        #region {0}

        private {1} {2};

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                if ((null =={2}))
                {{
                    {2} = new {1}({5}, ""{3}"");
                    {4}
                }}
                return {2};
            }}
        }}

        #endregion
";

        /// <summary>
        /// Defines all of the properties in a form suitable for inclusion in the generated class.
        /// 0 - The literal name of the object (we generate this based on its ControlType
        /// 1 - The type of the control (Non-Web)
        /// 2 - The member variable name
        /// 4 - The string that tells you how to find yourself in the AUT's automation tree.
        /// 5 - The property name of the container object to find your object relative to.
        /// </summary>
        public const string DynamicProperty = @"
        #region {0}

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                var {2} = new {1}(Root, {5}, ""{3}"");
                {4}
                return {2};
            }}
        }}

        #endregion
";

        /// <summary>
        /// Defines all of the properties in a form suitable for inclusion in the generated class.
        /// 1 - The type of the control (Non-Web)
        /// 2 - The member variable name
        /// 4 - The string that tells you how to find yourself in the AUT's automation tree.
        /// 5 - The property name of the container object to find your object relative to.
        /// </summary>
        public const string DynamicPropertyNoChildren = @"
        #region {0}

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                var {2} = new {1}({5}, ""{3}"");
                {4}
                return {2};
            }}
        }}

        #endregion
";

        /// <summary>
        /// 0 -  our recorded names space.
        /// </summary>
        public const string NameSpace = @"
using System.Windows.Automation;
using Cube.Utilities;
using Cube.Control.Windows;
using Cube.Recorder;

namespace TestServices.Fusion.Proxy
{{
    {0}
}}
";

        /// <summary>
        /// For generating the control definitions for non-container-based cubes.
        /// 0 - COntainer class type {TControl).
        /// 1 - childinstance instatiations.
        /// 2 - children declaraitons
        /// </summary>
        public const string ClassContainered = @"

    public class {0}
    {{
        public {0}(RootClass root, UIWindow container)
        {{
            Root = root;
            Initialize();
        }}

        protected void Initialize()
        {{ {1} }}
        
        // used for childcontrol declarations
        protected RootClass Root {{ get; set; }}

        // control declarations

        {2}
    }}
";
    }
}
