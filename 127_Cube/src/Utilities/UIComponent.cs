using System;
using System.Collections.Generic;
using System.Windows.Automation;

namespace Cube.Utilities
{
    /// <summary>
    /// Delegate of AutomationElementSelected.
    /// </summary>
    /// <param name="element">AutomationElement</param>
    public delegate void AutomationElementSelected(AutomationElement element);

    /// <summary>
    /// Delegate of AutomationEventFired.
    /// </summary>
    /// <param name="source">source AutomationElement</param>
    /// <param name="message">message that returned by the delegate</param>
    public delegate void AutomationEventFired(
        AutomationElement source, string message);

    /// <summary>
    /// Delegate of UIElementMetaChangeNotification
    /// </summary>
    /// <param name="source">Source UIElementMeta</param>
    /// <param name="message">Messages</param>
    public delegate void UIElementMetaChangeNotification(UIElementMeta source, string message);

    /// <summary>
    /// Binding type of an element
    /// </summary>
    public enum BindingType
    {
        /// <summary>
        /// Bound by container info
        /// </summary>
        ContainerInfo = 0,
        /// <summary>
        /// Bound by AutomationElement
        /// </summary>
        AutomationElement = 1,
        /// <summary>
        /// Bound by window handle
        /// </summary>
        Handle = 2
    }

    /// <summary>
    /// COM return values
    /// </summary>
    public enum COMReturnValue
    {
        /// <summary>
        /// S_OK
        /// </summary>
        S_OK = 0,
        /// <summary>
        /// S_FALSE
        /// </summary>
        S_FALSE = 1
    }

    /// <summary>
    /// Direction
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Down
        /// </summary>
        Down = 0,
        /// <summary>
        /// Up
        /// </summary>
        Up = 1,
        /// <summary>
        /// Right
        /// </summary>
        Right = 2,
        /// <summary>
        /// Left
        /// </summary>
        Left = 3
    }

    /// <summary>
    /// Identify the id components
    /// </summary>
    [Flags]
    public enum IdComponents
    {
        /// <summary>
        /// None of all
        /// </summary>
        None = 0,
        /// <summary>
        /// Automatiion ID
        /// </summary>
        AutomationId = 1,
        /// <summary>
        /// Name
        /// </summary>
        Name = 2,
        /// <summary>
        /// ClassName
        /// </summary>
        ClassName = 4,
        /// <summary>
        /// ControlType
        /// </summary>
        ControlType = 8,
        /// <summary>
        /// HelpText
        /// </summary>
        HelpText = 16,
        /// <summary>
        /// Index
        /// </summary>
        Index = 32,
        /// <summary>
        /// LocalType
        /// </summary>
        LocalType = 64

    }

    /// <summary>
    /// Keys that can be included in an info string
    /// </summary>
    public enum InfoStringKeys
    {
        /// <summary>
        /// Name
        /// </summary>
        Name = 0,
        /// <summary>
        /// ClassName
        /// </summary>
        ClassName = 1,
        /// <summary>
        /// Automation ID
        /// </summary>
        Id = 2,
        /// <summary>
        /// HelpText
        /// </summary>
        HelpText = 3,
        /// <summary>
        /// Localized control type
        /// </summary>
        LocalType = 4,
        /// <summary>
        /// Level in the tree
        /// </summary>
        Level = 5,
        /// <summary>
        /// Point inside the element
        /// </summary>
        Point = 6,
        /// <summary>
        /// Control type
        /// </summary>
        Type = 7,
        /// <summary>
        /// Child index
        /// </summary>
        Index = 8
    }

    /// <summary>
    /// Mouse buttons
    /// </summary>
    public enum MouseButtons
    {
        /// <summary>
        /// Left button
        /// </summary>
        Left = 1048576,
        /// <summary>
        /// Right button
        /// </summary>
        Right = 2097152,
        /// <summary>
        /// Middle button
        /// </summary>
        Middle = 4194304
    }

    /// <summary>
    /// Identifier used when recording
    /// </summary>
    public struct RecordingId
    {
        /// <summary>
        /// Count
        /// </summary>
        public int Count;
        /// <summary>
        /// Id
        /// </summary>
        public string Id;
        /// <summary>
        /// Components of the id
        /// </summary>
        public IdComponents Components;
    }

    /// <summary>
    /// View types
    /// </summary>
    public enum ViewsType
    {
        /// <summary>
        /// Large icons
        /// </summary>
        LargeIcon = 0,
        /// <summary>
        /// Titles
        /// </summary>
        Titles = 1,
        /// <summary>
        /// Small icons
        /// </summary>
        SmallIcon = 2,
        /// <summary>
        /// List
        /// </summary>
        List = 3,
        /// <summary>
        /// Details
        /// </summary>
        Details = 4
    }

    /// <summary>
    /// Used by codegen: UI attribute types
    /// </summary>
    public enum UiReferenceTypeEnum
    {
        /// <summary>
        /// Use the Field
        /// </summary>
        Field,
        /// <summary>
        /// Use the Property
        /// </summary>
        Property,
        /// <summary>
        /// Use the DynamicProperty
        /// </summary>
        DynamicProperty
    }

    /// <summary>
    /// Condition operations
    /// </summary>
    public enum ConditionOperations
    {
        /// <summary>
        /// Equals to
        /// </summary>
        Equal,
        /// <summary>
        /// Not equals to
        /// </summary>
        NotEqual,
        /// <summary>
        /// Contain
        /// </summary>
        Contain,
        /// <summary>
        /// Regular expression
        /// </summary>
        Regular
    }

    /// <summary>
    /// Priority for generating the variable name of control
    /// </summary>
    public enum VarNamePriority
    {
        /// <summary>
        /// AutoamtionId is the first priority
        /// </summary>
        AutoamtionIdFirst,
        /// <summary>
        /// Name is the first priority
        /// </summary>
        NameFirst
    }

    /// <summary>
    /// Match type for seach UI element
    /// </summary>
    public enum MatchType
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal,
        /// <summary>
        /// Asterisk
        /// </summary>
        Asterisk,
        /// <summary>
        /// Asterisk then ignore case
        /// </summary>
        AsteriskIgnoreCase,
        /// <summary>
        /// Regex
        /// </summary>
        Regex,
        /// <summary>
        /// Regex then ignore case
        /// </summary>
        RegexIgnoreCase,
        /// <summary>
        /// Contains
        /// </summary>
        Contains,
        /// <summary>
        /// Contains then ignore case
        /// </summary>
        ContainsIgnoreCase,
        /// <summary>
        /// Ignore case
        /// </summary>
        IgnoreCase
    }

    /// <summary>
    /// Click type for gridview when configuring the UI elements
    /// </summary>
    public enum ClickType
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// Use UIA event for clicking
        /// </summary>        
        UiEvent,
        /// <summary>
        /// Use Invoke() command for clicking
        /// </summary>        
        InvokeCommand,
        /// <summary>
        /// Use Invoke pattern for clicking
        /// </summary>        
        UiInvoke
    }

    /// <summary>
    /// Select type, clicking the control or not.
    /// </summary>
    public enum SelectType
    {
        /// <summary>
        /// Only select the control without clicking it
        /// </summary>
        SelectNoClick,
        /// <summary>
        /// Select and click the control        
        /// </summary>
        SelectUseClick
    }
}
