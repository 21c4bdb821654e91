namespace PhoneService {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="epicData")]
	public class PhoneDataClassDataContext : System.Data.Linq.DataContext {

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public PhoneDataClassDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["epicDataConnectionString1"].ConnectionString, mappingSource) {
		}
		
		public PhoneDataClassDataContext(string connection) : 
				base(connection, mappingSource) {
		}
		
		public PhoneDataClassDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
		}
		
		public PhoneDataClassDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		
		public PhoneDataClassDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		public System.Data.Linq.Table<Victim> Victims {
			get {
				return this.GetTable<Victim>();
			}
		}

	}
}
