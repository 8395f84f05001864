/*
 * Yields every descendant of an address in pre-order: each child comes out, then that child's
 * whole subtree, before the next sibling.
 */
using System.Collections;
using System.Collections.Generic;

namespace PowerExt
{
    public static class Extention
    {
        #region acc_PostAdress

        /// <summary>
        /// The starting address itself is not yielded.
        /// </summary>
        public static IEnumerable<acc_PostAdress> GetChildAddresses(this acc_PostAdress adr)
        {
            foreach (acc_PostAdress child in adr.acc_PostAdressCollection)
            {
                yield return child;
                foreach (acc_PostAdress chldChild in GetChildAddresses(child))
                {
                    yield return chldChild;
                }
            }
        }
        #endregion

    }
}
