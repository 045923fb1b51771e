/*
 * Checks that each resource-name type's own converter, found through TypeDescriptor, turns
 * "path/base" strings into names of that type and back.
 */
using System;
using System.ComponentModel;
using EntLibContrib.Resource.Configuration.Design;
using Xunit;

namespace EntLibContrib.Resource.Configuration.Design.Tests {
	public class ResourceNameTests {
		[Theory]
		[InlineData( typeof( XmlResourceName ) )]
		[InlineData( typeof( BinaryResourceName ) )]
		public void EachConverterReadsAndWritesItsOwnKind( Type type ) {
			// A property grid finds the converter through the type's attribute.
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			Assert.True( converter.CanConvertFrom( typeof( string ) ) );
			Assert.True( converter.CanConvertTo( typeof( string ) ) );

			// The text splits at the slash into PathName and BaseName.
			FileResourceName name = (FileResourceName)converter.ConvertFromString( "Resources/Strings" );
			Assert.IsType( type, name );
			Assert.Equal( "Resources", name.PathName );
			Assert.Equal( "Strings", name.BaseName );
			Assert.Equal( "Resources/Strings", converter.ConvertToString( name ) );
			// A default instance converts to an empty string.
			Assert.Equal( "", converter.ConvertToString( Activator.CreateInstance( type ) ) );
			// An empty string still produces an instance of the right type, not null.
			Assert.IsType( type, converter.ConvertFromString( "" ) );
		}
	}
}
