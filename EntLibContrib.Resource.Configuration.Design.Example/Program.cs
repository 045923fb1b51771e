using System;
using System.ComponentModel;

namespace EntLibContrib.Resource.Configuration.Design.Example {
	/// <summary>
	/// Edits each resource name kind as a property grid does: through the converter that
	/// TypeDescriptor finds for its type, from text to a name and back.
	/// </summary>
	class Program {
		static void Main( string[] args ) {
			Show( typeof( XmlResourceName ), "Resources/Strings" );
			Show( typeof( BinaryResourceName ), "Resources/Images" );
		}

		static void Show( Type type, string text ) {
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			FileResourceName name = (FileResourceName)converter.ConvertFromString( text );
			Console.WriteLine( "{0}: \"{1}\" -> {2}, folder \"{3}\", base name \"{4}\" -> \"{5}\"",
				converter.GetType().Name, text, name.GetType().Name, name.PathName, name.BaseName, converter.ConvertToString( name ) );
		}
	}
}
