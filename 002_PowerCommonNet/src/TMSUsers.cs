/*
 * Adapts the Users collection to the IUsers interface: its item factory builds TMSUser objects,
 * and each lookup re-types the base result as IUser.
 */
using MSSQLDrvDotNet;
using PowerCommon;

namespace PowerCommonNet
{
	internal class TMSUsers : Users, IUsers, IPowerObject
	{
		public TMSUsers(StorageNet AStorage)
			: base(AStorage)
		{
		}
	
		/// <summary>
		/// Because this override builds TMSUser, which implements IUser, the IUser casts below can
		/// succeed.
		/// </summary>
		protected override object CreateItemObj(int AID)
		{
			return new TMSUser(Storage, AID);
		}

		public IPowerDataStorage DataStorage
		{
			get
			{
				return Storage as IPowerDataStorage;
			}
		}
		 
		/// <summary>
		/// Each lookup uses `as`, so it returns null rather than throwing when the base result is
		/// null or not an IUser.
		/// </summary>
		public new IUser ByID(int aID)
		{
			return base.ByID(aID) as IUser;
		}

		public new IUser ByIndex(int aIndex)
		{
			return base.ByIndex(aIndex) as IUser;
		}

		public new IUser ByLogin(string aLogin)
		{
			return base.ByLogin(aLogin) as IUser;
		}

		public IUser CreateUser(string aLogin, string aName, string aPassword, TUserPermission aPermission)
		{
			return base.CreateUser(aLogin, aName, aPassword, aPermission) as IUser;
		}

		int IUsers.Count { get { return base.Count; } }
	}
}
