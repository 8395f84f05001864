/*
 * Presents a User record through the IUser and IPowerDataObject interfaces by forwarding each
 * member to the inherited User state, so both interfaces share one ID.
 */
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
	internal class TMSUser : User, IUser, IPowerObject, IPowerDataObject
	{
		public TMSUser(StorageNet AStorage, int AUserID)
			: base(AStorage, AUserID)
		{
		}
		
		public IPowerDataStorage DataStorage
		{
			get
			{
				// The `as` cast yields null instead of throwing when the storage lacks
				// IPowerDataStorage.
				return Storage as IPowerDataStorage;
			}
		}

		int IUser.ID
		{
			get
			{
				return base.ID;
			}
		}

		string IUser.Login
		{
			set { base.Login = value; } 
			get {return base.Login;}
		}

		string IUser.Password
		{
			set { base.Password = value; }
			get { return base.Password; }
		}

		string IUser.Info
		{
			set { base.Info = value; }
			get { return base.Info; }
		}
		
		public TUserPermission Permission
		{
			// Writes the inherited field directly, bypassing any base property.
			set { FPermission = value; }
			get { return FPermission; }
		}

		int IPowerDataObject.ID
		{
			get { return base.ID; }
		}
	}
}
