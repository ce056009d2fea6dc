/*
 * Reads a binary city file into City objects and indexes them for lookup. The first byte holds the
 * city count, and fixed 622-byte records follow it. Parse reads each record from the stored
 * fileBits buffer and files the city by name, by record index, by the 10-unit map cell of its exit
 * point, and in a set. FixCities then turns each city's four dock indices into destination names
 * through the index table, so it must run after Parse. A separate descriptions file of 80-byte
 * text records attaches descriptions to cities already loaded, so Load must come before
 * LoadDescriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Darklands.Common
{
    public class CityFileBase
    {
        #region Constants and Fields

        /// <summary>
        /// The record size is 64 bytes of names, 46 bytes of numbers and flags, and sixteen 32-byte
        /// strings: 64 + 46 + 512 = 622.
        /// </summary>
        public const int fileRecLen = 622;

        /// <summary>
        /// Parse fills this with Add, so two records with the same decoded name throw
        /// ArgumentException.
        /// </summary>
        private Hashtable CitiesByName;

        private Hashtable CitiesByIndex;

        /// <summary>
        /// This is keyed by calcEstimatedLoc. Parse assigns through the indexer, so a later city in
        /// the same cell replaces an earlier one.
        /// </summary>
        private Hashtable CitiesByLoc;

        public int Count;

        public HashSet<City> cities;


        private byte[] fileBits = null;

        public bool hasDescriptions = false;
        /// <summary>
        /// Valid starts false, so the filename constructor always resets before loading.
        /// </summary>
        private bool Valid = false;

        #endregion

        #region Constructors and Destructors

        public CityFileBase()
        {
            this.Reset();
        }

        public void Reset()
        {
            this.Count = 0;
            this.CitiesByName = new Hashtable();
            this.CitiesByIndex = new Hashtable();
            this.CitiesByLoc = new Hashtable();
            this.cities = new HashSet<City>();
            this.Valid = true;
            this.hasDescriptions = false;
        }

        public CityFileBase(string Filename)
        {
            if (!this.Valid)
            {
                this.Reset();
            }

            if (this.Valid)
            {
                this.Load(Filename);
            }
        }

        public bool Load(byte[] buf)
        {
            var retval = false;
            Debug.Assert(!(buf == null));
            // Parse reads records from this.fileBits, not from its argument, so this copy must be
            // in place before Parse runs.
            this.fileBits = new byte[buf.Length];
            buf.CopyTo(this.fileBits, 0);
            retval = this.Parse(this.fileBits);
            this.FixCities();
            return retval;
        }

        public bool Load(string Filename)
        {
            var retval = false;
            using (var fi = File.OpenRead(Filename))
            if (fi != null)
            {
                this.fileBits = new byte[fi.Length];
                // The whole file is read into fileBits, which ParseCity(int) then indexes record
                // by record.
                fi.Read(this.fileBits, 0, this.fileBits.Length);
                retval = this.Parse(this.fileBits);
                this.FixCities();
            }

            return retval;
        }

        public bool LoadDescriptions(string Filename)
        {
            var retval = false;
            using (var fi = File.OpenRead(Filename))
            if (fi != null)
            {
                // This replaces the city bytes held in fileBits with the description bytes, and
                // any later ParseCity(int) reads from them.
                this.fileBits = new byte[fi.Length];
                fi.Read(this.fileBits, 0, this.fileBits.Length);
                retval = this.ParseDescriptions(this.fileBits);
                // ParseDescriptions returns true whenever it finishes, so hasDescriptions becomes
                // true after any load that does not throw.
                this.hasDescriptions = retval;
            }

            return retval;
        }

        public bool LoadDescriptions(byte[] buf)
        {
            var retval = false;
            Debug.Assert(!(buf == null));
            this.fileBits = new byte[buf.Length];
            buf.CopyTo(this.fileBits, 0);
            retval = this.ParseDescriptions(buf);
            this.hasDescriptions = retval;
            return retval;
        }

        public bool Parse(byte[] fileBits)
        {
            var retval = true;
            var startIndex = 0;
            int intFileCount;

            // Only the first byte holds the count, so at most 255 records are read.
            intFileCount = fileBits[startIndex];

            this.Count = intFileCount;

            for (var i = 0; i < this.Count; i++)
            {
                var city = this.ParseCity(i);
                // siteTypeIndex keeps the record position. This is the same number used as the
                // CitiesByIndex key and as the dock indices that FixCities resolves.
                city.siteTypeIndex = i;
                this.CitiesByName.Add(city.CityName, city);
                this.CitiesByIndex.Add(i, city);
                this.CitiesByLoc[this.calcEstimatedLoc(city.ExitPoint.X, city.ExitPoint.Y)] = city;

                this.cities.Add(city);
            }

            return retval;
        }

        public bool ParseDescriptions(byte[] fileBits)
        {
            var retval = true;
            var startIndex = 0;
            int intFileCount;

            intFileCount = fileBits[startIndex];

            this.Count = intFileCount;
            // The header byte is overwritten, so 92 slots are read and Count ends as 92. Slot i
            // starts at i * 80 + 1, past the one-byte header; for example, slot 3 starts at byte
            // 241. Slots with no loaded city are skipped.
            this.Count = 92;
            for (var i = 0; i < this.Count; i++)
            {
                var descrip = this.GetString(fileBits, i * 80 + 0x01, 80, false);
                var tmpCity = this.CitiesByIndex[i] as City;
                if (tmpCity != null)
                {
                    tmpCity.Description = descrip;
                }
            }

            return retval;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Decodes one 622-byte record starting at startIndex. After the two 32-byte names, offsets
        /// are measured from indexpoint, which is startIndex + 0x40: magnificence at +0x0, exit
        /// point X and Y at +0x6 and +0x8, four signed dock indices at +0xA to +0x10, city type at
        /// +0x18, Unk6 at +0x1A, a flag word at +0x1E, and nine shop bytes from +0x22. Sixteen
        /// 32-byte strings follow from startIndex + 110.
        /// </summary>
        protected City ParseCity(byte[] fileBits, int startIndex)
        {
            var city = new City();
            var index = startIndex;
            // Every city is marked as having a church, and no flag is read for it.
            city.hasChurch = true;
            city.CityShortName = this.GetString(fileBits, index, 0x20, false);
            index += 0x20;
            city.CityName = this.GetString(fileBits, index, 0x20, false);
            index += 0x20;
            var indexpoint = index;
            city.Magnificence = BitConverter.ToUInt16(fileBits, index);
            index = indexpoint + 0x2;
            index = indexpoint + 0x6;
            city.ExitPoint.X = BitConverter.ToUInt16(fileBits, index);
            city.ExitPoint.Y = BitConverter.ToUInt16(fileBits, index + 0x2);

            index = indexpoint + 0xA;
            city.Dock1 = BitConverter.ToInt16(fileBits, index);
            city.Dock2 = BitConverter.ToInt16(fileBits, index + 0x2);
            city.Dock3 = BitConverter.ToInt16(fileBits, index + 0x4);
            city.Dock4 = BitConverter.ToInt16(fileBits, index + 0x6);

            index = indexpoint + 0x18;

            city.CityType = BitConverter.ToInt16(fileBits, index);
            index = indexpoint + 0x1A;
            city.Unk6 = BitConverter.ToInt16(fileBits, index);
            index = indexpoint + 0x1C;
            index = indexpoint + 0x1E;

            // Each bit sets its flag only when the bit is on, except 0x0020, which marks a
            // fortress when it is off. Bits 0x0100 to 0x0800 are not read. The docks and
            // university flags set here are replaced at the end of the method.
            var WordValue = BitConverter.ToUInt16(fileBits, index);
            if ((WordValue & 0x0001) != 0)
            {
                city.hasCloister = true;
            }

            if ((WordValue & 0x0002) != 0)
            {
                city.hasSlums = true;
            }

            if ((WordValue & 0x0004) != 0)
            {
                city.hasUnk1 = true;
            }

            if ((WordValue & 0x0008) != 0)
            {
                city.hasCathedral = true;
            }

            if ((WordValue & 0x0010) != 0)
            {
                city.hasUnk2 = true;
            }

            if ((WordValue & 0x0020) == 0)
            {
                city.hasFortress = true;
            }

            if ((WordValue & 0x0040) != 0)
            {
                city.hasTownHall = true;
            }

            if ((WordValue & 0x0080) != 0)
            {
                city.hasPoliticalCenter = true;
            }

            if ((WordValue & 0x1000) != 0)
            {
                city.hasDocks = true;
            }

            if ((WordValue & 0x2000) != 0)
            {
                city.hasUnk3 = true;
            }

            if ((WordValue & 0x4000) != 0)
            {
                city.hasPawnShop = true;
            }

            if ((WordValue & 0x8000) != 0)
            {
                city.hasUniversity = true;
            }

            index = indexpoint + 0x22;
            // Each shop byte gives a quality, and zero means the shop is absent. The two unnamed
            // bytes are kept as raw values.
            city.qualityAlchemist = fileBits[index];
            city.hasAlchemist = !(fileBits[index] == 0);
            index++;
            city.qualityMerchant = fileBits[index];
            city.hasMerchant = !(fileBits[index] == 0);
            index++;
            city.qualitySwordSmith = fileBits[index];
            city.hasSwordSmith = !(fileBits[index] == 0);
            index++;
            city.qualityArmourer = fileBits[index];
            city.hasArmourer = !(fileBits[index] == 0);
            index++;
            city.hasUnk4 = fileBits[index];
            index++;
            city.qualityBowyer = fileBits[index];
            city.hasBowyer = !(fileBits[index] == 0);

            index++;
            city.qualityTinker = fileBits[index];
            city.hasTinker = !(fileBits[index] == 0);
            index++;
            city.hasUnk5 = fileBits[index];
            index++;
            city.qualityClothing = fileBits[index];
            city.hasClothing = !(fileBits[index] == 0);
            // After clothing at +0x2A, these increments step past it and skip three unread bytes
            // to reach +0x2E, which the assert checks as startIndex + 110.
            index++;
            index++;
            index++;
            index++;
            Debug.Assert((index == startIndex + 64 + 46));

            // Sixteen 32-byte strings follow and end at startIndex + 622, the record size.
            city.LeaderName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.RulerName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.Unk1 = this.GetString(fileBits, index, 32, false);
            index += 32;

            city.PoliticalCenterName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.TownHallName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.FortressName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.CathedralName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.ChurchName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.MarketName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.Unk2 = this.GetString(fileBits, index, 0x20, false);
            index += 32;

            city.SlumName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.Unk3 = this.GetString(fileBits, index, 0x20, false);
            index += 32;

            city.PawnShopName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.CloisterName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.InnName = this.GetString(fileBits, index, 32, false);
            index += 32;
            city.UniversityName = this.GetString(fileBits, index, 32, false);
            index += 32;

            // These are the final values: a city has docks when its first dock index is not -1,
            // and a university when the trimmed university name is non-empty, whatever the flag
            // bits said.
            city.hasDocks = !(city.Dock1 == -1);
            city.hasUniversity = (city.UniversityName != "");
            return city;
        }


        /// <summary>
        /// Resolves each city's dock indices to city names through CitiesByIndex. The Hashtable
        /// indexer returns null for a key it lacks, so -1, or any index without a city, gives an
        /// empty destination.
        /// </summary>
        protected void FixCities()
        {
            City tmpCity = null;
            foreach (City c in this.CitiesByIndex.Values)
            {
                if (c != null)
                {
                    tmpCity = this.CitiesByIndex[c.Dock1] as City;
                    c.DockDestination1 = ((tmpCity == null) ? "" : tmpCity.CityName);
                    tmpCity = this.CitiesByIndex[c.Dock2] as City;
                    c.DockDestination2 = ((tmpCity == null) ? "" : tmpCity.CityName);
                    tmpCity = this.CitiesByIndex[c.Dock3] as City;
                    c.DockDestination3 = ((tmpCity == null) ? "" : tmpCity.CityName);
                    tmpCity = this.CitiesByIndex[c.Dock4] as City;
                    c.DockDestination4 = ((tmpCity == null) ? "" : tmpCity.CityName);
                }
            }
        }

        /// <summary>
        /// Decodes a fixed-width text field of up to length bytes. A zero byte ends the text, bytes
        /// below 0x20 are dropped, '|' and '{' become 'ü' and 'ö', and other bytes map to the char
        /// with the same code, so 0xE4 gives 'ä'. With Pad false, trailing whitespace is trimmed;
        /// with Pad true, the text is padded with spaces to length. For example, the bytes 'a',
        /// '{', 'b', ' ', 0 give "aöb".
        /// </summary>
        protected string GetString(byte[] fileBits, int startIndex, int length, bool Pad)
        {
            var retval = "";
            var CharEquiv = "|{";
            var bchEquiv = "üö";

            var imax = length;
            int ival;
            for (var i = 0; i < imax; i++)
            {
                ival = fileBits[startIndex + i];
                if (ival == 0)
                {
                    // Setting i to imax ends the loop at the first zero byte.
                    i = imax;
                }
                else if (ival < 0x20)
                {
                }
                else
                {
                    var n = 0;
                    if ((n = CharEquiv.IndexOf((char)ival)) != -1)
                    {
                        retval = retval + bchEquiv[n];
                    }
                    else
                    {
                        retval += (char)ival;
                    }
                }
            }

            if (!Pad)
            {
                retval = retval.TrimEnd();
            }
            else
            {
                while (retval.Length < length)
                {
                    retval = retval + ' ';
                }
            }

            return retval;
        }

        public City ParseCity(int index)
        {
            // The record index becomes a byte offset past the one-byte count; index 2 starts at 2
            // * 622 + 1 = 1245. The method reads whatever fileBits currently holds.
            return this.ParseCity(this.fileBits, index * fileRecLen + 1);
        }

        /// <summary>
        /// Returns null when no city has that index.
        /// </summary>
        public City GetCity(int index)
        {
            City city = null;
            if (this.CitiesByIndex.ContainsKey(index))
            {
                city = this.CitiesByIndex[index] as City;
            }

            return city;
        }

        /// <summary>
        /// Returns null for an unknown name. The name must match exactly as GetString decoded it.
        /// </summary>
        public City GetCity(string Name)
        {
            City city = null;
            if (this.CitiesByName.ContainsKey(Name))
            {
                city = this.CitiesByName[Name] as City;
            }

            return city;
        }


        /// <summary>
        /// Any point in the same 10×10 cell as a city's exit point finds that city. A point in a
        /// neighbouring cell does not, even one unit away: x = 129 and x = 130 fall in cells 12 and
        /// 13.
        /// </summary>
        public City GetCityFromXY(int x, int y)
        {
            City city = null;
            var key = this.calcEstimatedLoc(x, y);
            if (this.CitiesByLoc.ContainsKey(key))
            {
                city = this.CitiesByLoc[key] as City;
            }

            return city;
        }

        protected int calcEstimatedLoc(int x, int y)
        {
            // Buckets coordinates into 10-unit cells. For example, (123, 47) becomes (12 << 16) +
            // 4 = 786436. Parse files each city under the cell of its exit point.
            return (((x / 10) & 0xffff) << 16) + ((y / 10) & 0xffff);
        }

        #endregion
    }
}
