/*
 * Holds one read-only row of the interface location lookup, filled once from a SafeDataReader by
 * its constructor and exposed only through getters. Location returns fixed names for two negative
 * location IDs and otherwise the loaded column.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
    public class InterfaceLocationPatchItem : ReadOnlyBase<InterfaceLocationPatchItem>
	{
		#region Attributes

        private int _databaseID;
        private int _interfaceID;
		private string _interfaceName = string.Empty;
        private int _interfaceLocationID = 0;
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _interfaceLocationCode = string.Empty;
        private string _location = string.Empty;
        public string InterfaceLocationCode
        {
            // This getter and Location skip the CanReadProperty check that the other getters make.
            get { return _interfaceLocationCode; }
        }
        public string Location
        {
            get
            {
                // IDs -1 and -2 return fixed names whatever the Location column held; any other
                // ID, including 0, returns the loaded value.
                switch (InterfaceLocationID)
                {
                    case -1:
                        return "Craigmont";
                    case -2:
                        return "McCall";
                }
                return _location;
            }
        }

		#endregion

		#region Business Methods

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // With true as the second argument, a denied read throws instead of returning
                // false.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public int InterfaceID
        {
            get
            {
                CanReadProperty("InterfaceID", true);
                return _interfaceID;
            }
        }

		public string InterfaceName
		{
			get
			{
				CanReadProperty("InterfaceName", true);
				return _interfaceName;
			}
		}

		public int InterfaceLocationID
		{
			get
			{
				CanReadProperty("InterfaceLocationID", true);
				return _interfaceLocationID;
			}
		}

		public string UserName
		{
			get
			{
				CanReadProperty("UserName", true);
				return _userName;
			}
		}

		public string Password
		{
			get
			{
				CanReadProperty("Password", true);
				return _password;
			}
		}

		protected override object GetIdValue()
		{
            // CSLA uses this value as the object's identity when comparing items.
            return _databaseID;
		}

		protected override void AddAuthorizationRules()
        {
		}

		#endregion

		#region Factory Methods

		internal static InterfaceLocationPatchItem GetInterfaceLocationPatchItem(SafeDataReader dr)
		{
			return new InterfaceLocationPatchItem(dr);
		}

        private InterfaceLocationPatchItem(SafeDataReader dr)
        {
            // This private constructor is the only way in, and it needs a reader already on a row;
            // no member changes the fields afterwards.
            Fetch(dr);
        }

		#endregion

		#region Data Access

        private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader gives 0 or empty text for null columns, so a null InterfaceLocationID
            // loads as 0 and Location then returns the column's value.
            _databaseID = dr.GetInt32("DatabaseID");
            _interfaceID = dr.GetInt32("InterfaceID");
            _interfaceName = dr.GetString("InterfaceName");
            _interfaceLocationID = dr.GetInt32("InterfaceLocationID");
            _userName = dr.GetString("UserName");
            _password = dr.GetString("Password");
            _location = dr.GetString("Location");
            _interfaceLocationCode = dr.GetString("InterfaceLocationCode");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		#endregion
	}
}
