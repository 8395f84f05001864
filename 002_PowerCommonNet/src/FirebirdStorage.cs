/*
 * Exposes a storage class to COM that keeps every Stg behaviour and only marks its server type as
 * Firebird.
 */
using System.Runtime.InteropServices;
using PowerCommon;
using System.Windows.Forms;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
	[ComVisibleAttribute(true)]
	[GuidAttribute("88CD3EC2-0042-425D-BFD7-0070D9874BD7"), ProgId("База данных Firebird.Net")]
	public class FirebirdStorage : Stg
	{
		public FirebirdStorage() : base() 
		{ 
			// The base constructor has already run, so this replaces any server type it set.
			SType = ServerTypes.Firebird;
		}
	}
}
