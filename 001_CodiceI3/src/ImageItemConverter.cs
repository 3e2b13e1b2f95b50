/*
 * Lets the designer serialize an ImageItem as a call to its parameterless constructor. The
 * InstanceDescriptor is marked incomplete, so the serializer then writes the item's properties
 * separately.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;

namespace Codice.I3
{
	public class ImageItemConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is ImageItem)
			{
				Type itemType = typeof(ImageItem);
				ConstructorInfo ctor;
				Type[] args = {};

				// An empty type array selects the public parameterless constructor. If there is
				// none, conversion falls through to the base converter.
				ctor = itemType.GetConstructor(args);
				if (ctor != null)
				   return new InstanceDescriptor(ctor, null, false);
				}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
