/*
 * Represents a postal address as a street node from an acc_PostAdress hierarchy plus house,
 * building and flat strings. The constructor that takes a node walks up that node's parent chain,
 * picking the street node and gathering the house and flat names. ToString rebuilds
 * comma-separated text, optionally prefixed by the street's printable ancestors. Equals,
 * GetHashCode and CompareTo work on the street and the trimmed house, building and flat, so
 * instances can be deduplicated and sorted, and Compare lets the class serve as its own IComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using System.Xml.Linq;
using System.Collections;
using Newtonsoft.Json;
using DevExpress.Xpo.DB;


namespace PowerExt
{
    public class Adress : IAdress, IComparable, IComparer<Adress>
    {
        /// <summary>
        /// Home, building and flat start empty rather than null, so the Length and Trim calls in
        /// the constructor, Equals and CompareTo work on a fresh instance.
        /// </summary>
        private string _home = "";
        private string _building = "";
        private string _flat = "";
        private dbPowerExtDataContext _db;
         /// <summary>
         /// Yields an empty string when no street node is set, which ToString and CompareTo rely
         /// on.
         /// </summary>
         public string Street { get { return  _street == null ? "" : _street.Name; } }
        public acc_PostAdress StreetDB {  get{
                return _street;
        }
            set{_street=value;}}
        public string Town { get { return ""; } }
        public string Home
        {
            get
            {
                return _home;
            }
            set { _home = value; }
        }
        public string Korpus
        {
            get
            {
                return _building;
            }
            set { _building = value; }
        }
        public string Kvartira
        {
            get
            {
                return _flat;
            }
            set { _flat = value; }
        }

        public XElement GetXML()
        {
            return null;
        }

        /// <summary>
        /// Backing node for StreetDB; null means no street, and Equals treats two street-less
        /// addresses as matching on street.
        /// </summary>
        private acc_PostAdress _street = null;
        public Adress(dbPowerExtDataContext db)
        {
            _db = db;
            StreetDB = null;
        }
        /// <summary>
        /// StreetDB starts as the given node and the loop walks Parent_Id up to the root. A level-5
        /// node replaces StreetDB, so the one nearest the root wins, and with none the given node
        /// stays as the street. Level-6 and level-7 names are prepended, which leaves them
        /// root-first: a level-6 "5a" under a level-6 "5" gives Home "5 5a". Korpus is never filled
        /// here.
        /// </summary>
        public Adress(dbPowerExtDataContext db,acc_PostAdress adr)
        {
            _db = db;
            if (adr == null)
            {
                StreetDB = null;
            }
            else
            {
                StreetDB = adr;
                acc_PostAdress a = adr;
                do
                {
                    // Nodes with no level type, or a null level value, add nothing but are still
                    // walked through.
                    if (a.LevelType_Id!=null && a.LevelType_Id.LevelType.HasValue)
                    {
                        switch (a.LevelType_Id.LevelType )
                        {
                            case 5: //улица
                                {
                                    StreetDB = a;
                                    break;
                                }
                            case 6:
                                {
                                    //дом
                                    Home = a.Name + (Home.Length > 0 ? " " : "") + Home;
                                    break;
                                }
                            case 7:
                                {
                                    Kvartira = a.Name + (Kvartira.Length > 0 ? " " : "") + Kvartira;
                                    break;
                                }
                        }
                    }
                    a = a.Parent_Id ;
                } while ((a) != null);
            }
        }
        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// With FullAdress set, the ancestors of StreetDB are gathered leaf-first, excluding the
        /// street itself, then reversed, and those with isPrint are joined by ", ". The street,
        /// house, building and flat follow. Building and flat appear only with a house, and the
        /// house only with a street. Example: printable "Region", "City", street "Main", Home "5",
        /// Kvartira "12" give "Region, City, Main, 5, 12".
        /// </summary>
        public string ToString(bool FullAdress)
        {
            StringBuilder str = new StringBuilder();

            if (FullAdress && StreetDB != null)
            {
                acc_PostAdress a = StreetDB ;
                List<PowerExt.acc_PostAdress> prls = new List<acc_PostAdress>();
                while (a.Parent_Id != null)
                {
                    a = a.Parent_Id;
                    if (a == null) break;
                    prls.Add(a);
                }
                prls.Reverse();
                foreach (var a2 in prls)
                {
                    if (!a2.isPrint)continue;
                    if (str.Length > 0) str.Append (", ");
                    str.Append(a2.Name);
                }
            }
           
            if (!String.IsNullOrEmpty(Street))
            {
                if (str.Length > 0) str.Append (", ");
                    str.Append(Street);
                if (!String.IsNullOrEmpty(Home))
                {
                    str.Append ( ", " + Home);
                    if (!String.IsNullOrEmpty(Korpus))
                    {
                        str.Append (", " + Korpus);
                    }
                    if (!String.IsNullOrEmpty(Kvartira))
                    {
                        str.Append(", " + Kvartira);
                    }
                }
            }

            return str.ToString();
        }
        /// <summary>
        /// Equal when both lack a street or both streets share an Id_PostAdress, and house,
        /// building and flat match after trimming; a null or non-Adress argument is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool res = true;
            var ad1 = obj as Adress;
            if (ad1 == null) return false;
            else if (StreetDB != null && ad1.StreetDB == null || StreetDB == null && ad1.StreetDB != null) return false;
            else if (StreetDB != null && ad1.StreetDB != null && StreetDB.Id_PostAdress != ad1.StreetDB.Id_PostAdress) return false;
            else if (Home.Trim() != ad1.Home.Trim()) return false;
            else if (Korpus.Trim() != ad1.Korpus.Trim()) return false;
            else if (Kvartira.Trim() != ad1.Kvartira.Trim()) return false;
            
            return res;
        }
        public override int GetHashCode()
        {
            // Built from what Equals compares, trimmed as there, so equal addresses hash alike.
            return ((StreetDB == null ? "" : StreetDB.Id_PostAdress.ToString()) + "|" + Home.Trim() + "|" + Korpus.Trim() + "|" + Kvartira.Trim()).GetHashCode();
        }

        /// <summary>
        /// Orders by street name in invariant culture, then by house, building and flat in turn,
        /// returning at the first part that differs.
        /// </summary>
        public int CompareTo(object obj)
        {
            var ad1 = obj as Adress;
            if (ad1 == null) return 0;
            else if (this.Street != ad1.Street) return string.Compare(this.Street, ad1.Street,StringComparison.InvariantCulture);
            else if (Home.Trim() != ad1.Home.Trim())
            {
                // All-digit values compare as numbers, so "9" sorts before "10"; an empty one
                // or blank one counts as 0, and digits beyond int range throw OverflowException.
                if (this.Home.Trim().All(c => char.IsDigit(c)) && ad1.Home.Trim().All(c => char.IsDigit(c)))
                {
                    var d = int.Parse(string.IsNullOrWhiteSpace(Home) ? "0" : this.Home);
                    return d.CompareTo(int.Parse(string.IsNullOrWhiteSpace(ad1.Home) ? "0" : ad1.Home));
                }
               else return string.Compare(this.Home.Trim(), ad1.Home.Trim(), StringComparison.InvariantCulture);

              } 
            else if (this.Korpus.Trim() != ad1.Korpus.Trim()) return string.Compare(this.Korpus.Trim(), ad1.Korpus.Trim(), StringComparison.InvariantCulture);
            else if (this.Kvartira.Trim() != ad1.Kvartira.Trim())
            {
                // Same rule as for the house: flats "2" and "11" compare as numbers 2 < 11, while
                // "2a" against "11" falls back to string order, putting "11" first.
                if (this.Kvartira.Trim().All(c => char.IsDigit(c)) && ad1.Kvartira.Trim().All(c => char.IsDigit(c)))
                {
                    var d = int.Parse(string.IsNullOrWhiteSpace(Kvartira) ? "0" : this.Kvartira);
                    return d.CompareTo(int.Parse(string.IsNullOrWhiteSpace(ad1.Kvartira) ? "0" : ad1.Kvartira));
                }
                else return string.Compare(this.Kvartira.Trim(), ad1.Kvartira.Trim(), StringComparison.InvariantCulture);
            }
            else return 0;
        }

        /// <summary>
        /// x must be non-null, since the call is made on it.
        /// </summary>
        public int Compare(Adress x, Adress y)
        {
            return x.CompareTo(y);
        }
    }
  
}
