namespace PhoneService {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Victim")]
	public class Victim : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _VictimId;
		
		private string _FirstName;
		
		private string _LastName;
		
		private string _Age;
		
		private string _Gender;
		
		private string _Location;
		
		private string _Country;
		
		private bool _Anemia;
		
		private bool _BloodInStool;
		
		private bool _Diarrhea;
		
		private bool _Fever;
		
		private bool _Vomiting;
		
		private System.Nullable<bool> _Dehydration;
		
		public Victim() {
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VictimId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int VictimId {
			get {
				return this._VictimId;
			}
			set {
				if ((this._VictimId != value)) {
					this.SendPropertyChanging();
					this._VictimId = value;
					this.SendPropertyChanged("VictimId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string FirstName {
			get {
				return this._FirstName;
			}
			set {
				if ((this._FirstName != value)) {
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string LastName {
			get {
				return this._LastName;
			}
			set {
				if ((this._LastName != value)) {
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Age", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string Age {
			get {
				return this._Age;
			}
			set {
				if ((this._Age != value)) {
					this.SendPropertyChanging();
					this._Age = value;
					this.SendPropertyChanged("Age");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string Gender {
			get {
				return this._Gender;
			}
			set {
				if ((this._Gender != value)) {
					this.SendPropertyChanging();
					this._Gender = value;
					this.SendPropertyChanged("Gender");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string Location {
			get {
				return this._Location;
			}
			set {
				if ((this._Location != value)) {
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Country", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string Country {
			get {
				return this._Country;
			}
			set {
				if ((this._Country != value)) {
					this.SendPropertyChanging();
					this._Country = value;
					this.SendPropertyChanged("Country");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Anemia", DbType="Bit NOT NULL")]
		public bool Anemia {
			get {
				return this._Anemia;
			}
			set {
				if ((this._Anemia != value)) {
					this.SendPropertyChanging();
					this._Anemia = value;
					this.SendPropertyChanged("Anemia");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BloodInStool", DbType="Bit NOT NULL")]
		public bool BloodInStool {
			get {
				return this._BloodInStool;
			}
			set {
				if ((this._BloodInStool != value)) {
					this.SendPropertyChanging();
					this._BloodInStool = value;
					this.SendPropertyChanged("BloodInStool");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Diarrhea", DbType="Bit NOT NULL")]
		public bool Diarrhea {
			get {
				return this._Diarrhea;
			}
			set {
				if ((this._Diarrhea != value)) {
					this.SendPropertyChanging();
					this._Diarrhea = value;
					this.SendPropertyChanged("Diarrhea");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fever", DbType="Bit NOT NULL")]
		public bool Fever {
			get {
				return this._Fever;
			}
			set {
				if ((this._Fever != value)) {
					this.SendPropertyChanging();
					this._Fever = value;
					this.SendPropertyChanged("Fever");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vomiting", DbType="Bit NOT NULL")]
		public bool Vomiting {
			get {
				return this._Vomiting;
			}
			set {
				if ((this._Vomiting != value)) {
					this.SendPropertyChanging();
					this._Vomiting = value;
					this.SendPropertyChanged("Vomiting");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dehydration", DbType="Bit")]
		public System.Nullable<bool> Dehydration {
			get {
				return this._Dehydration;
			}
			set {
				if ((this._Dehydration != value)) {
					this.SendPropertyChanging();
					this._Dehydration = value;
					this.SendPropertyChanged("Dehydration");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
