/*
 * Declares two FileResourceName subclasses that differ only in their TypeConverter attribute, so
 * XML and binary resource names each get their own converter type.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Microsoft.Practices.EnterpriseLibrary.Configuration.Design;

namespace EntLibContrib.Resource.Configuration.Design {
	[TypeConverter( typeof( XmlResourceNameConverter ) )]
	public class XmlResourceName : FileResourceName {
		public XmlResourceName() {}
		/// <summary>
		/// Both arguments pass unchanged to the FileResourceName constructor; neither subclass adds
		/// state.
		/// </summary>
		public XmlResourceName( string pathName, string baseName ) : base( pathName, baseName ) {}
	}

	[TypeConverter( typeof( BinaryResourceNameConverter ) )]
	public class BinaryResourceName : FileResourceName {
		public BinaryResourceName() {}
		public BinaryResourceName( string pathName, string baseName ) : base( pathName, baseName ) {}
	}
}
