namespace Support
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;

    using Fenrivia.Graphics3D.Base;

    internal partial class VectorTypeConverter : ExpandableObjectConverter
    {
        // this may help use in PropetyGird custom editer
        public VectorTypeConverter()
            : base()
        {
        }

        /// <devdoc>
        ///    <para>
        ///       Gets a value indicating whether this converter can
        ///       convert an object to the given destination type using the context.
        ///    </para>
        /// </devdoc>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Declares conversion to Vector2 but ConvertTo only handles string; other targets go
            // to the base converter.
            if (destinationType == typeof(Vector2))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }


        /// <devdoc>
        ///    <para>
        ///       Converts the given object to another type.  The most common types to convert
        ///       are to and from a string object.  The default implementation will make a call
        ///       to ToString on the object if the object is valid and if the destination
        ///       type is string.  If this cannot convert to the desitnation type, this will
        ///       throw a NotSupportedException.
        ///    </para>
        /// </devdoc>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is Vector2)
                {
                    Vector2 vc = (Vector2)value;
                    // Formats as "x, y" using the current culture for numbers.
                    return vc.X.ToString() + ", " + vc.Y.ToString()  ;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        /// <devdoc>
        ///    <para>
        ///       Gets a value indicating whether this converter can
        ///       convert from the given source type.
        ///    </para>
        /// </devdoc>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <devdoc>
        ///    <para>
        ///       Converts the given object to the converter's native type.
        ///    </para>
        /// </devdoc>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Any string input is handed to ParseVector.
                return ParseVector(value);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

}
