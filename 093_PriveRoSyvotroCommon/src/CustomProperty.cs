/*
 * Describes one fixed, read-only value for display through the component-model property system,
 * such as a property grid: the value is captured at construction and returned for any component,
 * and setting or resetting does nothing.
 */
using System;
using System.ComponentModel;

namespace PriveRo.Syvotro.Common
{
    public class CustomProperty : PropertyDescriptor
    {
        private string category;
        private string property;
        private object propValue;

        public CustomProperty(String name, String category, String property, Object propValue, Attribute[] attr)
            : base(name, attr)
        {
            this.category = category;
            this.property = property;
            this.propValue = propValue;
        }

        public CustomProperty(String name, String category, String property, Object propValue)
            : this(name, category, property, propValue, new Attribute[0])
        {
        }

        /// <summary>
        /// The display text doubles as the descriptor name here.
        /// </summary>
        public CustomProperty(String category, String property, Object propValue)
            : this(property, category, property, propValue, new Attribute[0])
        {
        }

        public override string Category
        {
            get { return category; }
        }

        public override string DisplayName
        {
            get { return property; }
        }

        public override Type ComponentType
        {
            // ComponentType is reported as string whatever object is passed to GetValue.
            get { return typeof(string); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// The type comes from the stored value itself, so a null value makes this getter throw
        /// NullReferenceException.
        /// </summary>
        public override Type PropertyType
        {
            get { return propValue.GetType(); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return propValue;
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Writes are ignored, matching IsReadOnly returning true.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
