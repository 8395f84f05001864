/*
 * Exposes a storage class to COM that keeps every Stg behaviour and only marks its server type as
 * Oracle.
 */
using System.Runtime.InteropServices;
using PowerCommon;
using System.Windows.Forms;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
	[ComVisibleAttribute(true)]
	[GuidAttribute("3AA7C1CA-370D-4CE6-8E17-3737A2924494"), ProgId("База данных Oracle.Net")]
	public class OracleStorage : Stg
	{
		public OracleStorage() : base() 
		{ 
			// The base constructor has already run, so this replaces any server type it set.
			SType = ServerTypes.Oracle;
		}
	}
}
