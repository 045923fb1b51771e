/*
 * Converts between a file resource name and its path text. ConvertFrom splits the text into folder
 * and base name with Path, and ConvertTo joins them again with Path.Combine. Each subclass only
 * chooses, through Create, which name class is built. Any other source or target type is left to
 * TypeConverter's own handling.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace EntLibContrib.Resource.Configuration.Design {
	/// <summary>
	/// Shows a file resource name as the path of its folder and base name, and reads it back.
	/// </summary>
	public abstract class FileResourceNameConverter : TypeConverter {
		protected abstract FileResourceName Create( string pathName, string baseName );

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType ) {
			return sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType ) {
			return destinationType == typeof( string ) || base.CanConvertTo( context, destinationType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value ) {
			string text = value as string;
			if ( text == null )
				return base.ConvertFrom( context, culture, value );
			// Empty text becomes a name with empty parts instead of reaching Path.
			// "Resources/Strings" gives folder "Resources" and base name "Strings"; "Strings"
			// alone gives an empty folder.
			return text.Length == 0 ? Create( string.Empty, string.Empty ) : Create( Path.GetDirectoryName( text ), Path.GetFileName( text ) );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType ) {
			FileResourceName name = value as FileResourceName;
			// Anything other than a FileResourceName bound for string falls to the base
			// conversion.
			if ( destinationType == typeof( string ) && name != null )
				return Path.Combine( name.PathName, name.BaseName );
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	public class XmlResourceNameConverter : FileResourceNameConverter {
		protected override FileResourceName Create( string pathName, string baseName ) {
			return new XmlResourceName( pathName, baseName );
		}
	}

	public class BinaryResourceNameConverter : FileResourceNameConverter {
		protected override FileResourceName Create( string pathName, string baseName ) {
			return new BinaryResourceName( pathName, baseName );
		}
	}
}
