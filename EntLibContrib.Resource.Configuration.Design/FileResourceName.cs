namespace EntLibContrib.Resource.Configuration.Design {
	/// <summary>
	/// A file resource given by the folder that holds it and its base name.
	/// </summary>
	public class FileResourceName {
		public FileResourceName() : this( string.Empty, string.Empty ) {}
		public FileResourceName( string pathName, string baseName ) {
			PathName = pathName;
			BaseName = baseName;
		}

		public string PathName { get; set; }
		public string BaseName { get; set; }
	}
}
