using System;

namespace NetControlPlus
{
    /// <summary>
    /// Splits a call into prefix, numeric call area and suffix so calls can be sorted by country,
    /// area, prefix and suffix.
    /// </summary>
    public class SplitCall : IComparable<SplitCall>
    {
        public string Call
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Notes
        {
            get;
            set;
        }

        public string Prefix
        {
            get;
            set;
        }

        public int Area
        {
            get;
            set;
        }

        public string Suffix
        {
            get;
            set;
        }

        public int Country
        {
            get;
            set;
        }

        public SplitCall(string c, string n, string p)
        {
            Call = c;
            Name = n;
            Notes = p;
            Country = 0;
            var num = -1;
            var num2 = -1;
            var k = -1;
            // Finds the first run of digits: num is its start, num2 the first non-digit after it.
            // 'Ø' counts as a digit so a slashed zero still marks the area.
            while (num2 < 0 && k < Call.Length - 1)
            {
                k++;
                if ((Call[k] >= '0' && Call[k] <= '9') || Call[k] == 'Ø')
                {
                    if (num < 0)
                    {
                        num = k;
                    }
                }

                if (Call[k] < '0' || Call[k] > '9')
                {
                    if (Call[k] != 'Ø' && num >= 0)
                    {
                        num2 = k;
                    }
                }
            }

            // No digit at all: the whole call becomes the prefix and Area 10 sorts it after areas
            // 0 to 9.
            if (num < 0)
            {
                Prefix = Call;
                Area = 10;
                Suffix = "";
                return;
            }

            if (num2 < 0)
            {
                Prefix = Call.Substring(0, num);
                Area = 10;
                Suffix = "";
                return;
            }

            Prefix = Call.Substring(0, num);
            if (Call[num] == 'Ø')
            {
                Area = 0;
            }
            else
            {
                // A run starting with a slashed zero is handled above and a later one reads as 0,
                // e.g. "K7ABC" gives Prefix "K", Area 7, Suffix "ABC", and "K1ØABC" gives Area 10.
                Area = int.Parse(Call.Substring(num, num2 - num).Replace('Ø', '0'));
            }

            Suffix = Call.Substring(num2);
            // A "/" in the suffix means a portable area, so the first digit run after it replaces
            // Area, e.g. "W1ABC/4" gives Area 4.
            if (Suffix.LastIndexOf("/") >= 0)
            {
                num = -1;
                num2 = -1;
                k = -1;
                while (num2 < 0 && k < Suffix.Length - 1)
                {
                    k++;
                    if ((Suffix[k] >= '0' && Suffix[k] <= '9') || Suffix[k] == 'Ø')
                    {
                        if (num < 0)
                        {
                            num = k;
                        }
                    }

                    if (Suffix[k] < '0' || Suffix[k] > '9')
                    {
                        if (Suffix[k] != 'Ø' && num >= 0)
                        {
                            num2 = k;
                        }
                    }
                }

                // With no digit in the suffix, as in "VE3AAA/P", the area stays.
                if (num >= 0)
                {
                    string s;
                    if (num2 < 0)
                    {
                        s = Suffix.Substring(num);
                    }
                    else
                    {
                        s = Suffix.Substring(num, num2 - num);
                    }

                    if (s == MainForm.SlashZero)
                    {
                        Area = 0;
                    }
                    else
                    {
                        Area = int.Parse(s.Replace(MainForm.SlashZero, "0"));
                    }
                }
            }

            // Calls starting with A, K, N or W keep Country 0 and sort first; every other call,
            // one starting with a digit too, gets Country 1.
            if (!"AKNW".Contains(Call.Substring(0, 1)))
            {
                Country = 1;
            }
        }

        public int CompareTo(SplitCall other)
        {
            if (other.Country > Country)
            {
                return -1;
            }

            if (other.Country < Country)
            {
                return 1;
            }

            if (other.Area > Area)
            {
                return -1;
            }

            if (other.Area < Area)
            {
                return 1;
            }

            if (other.Prefix.CompareTo(Prefix) > 0)
            {
                return -1;
            }

            if (other.Prefix.CompareTo(Prefix) < 0)
            {
                return 1;
            }

            if (other.Suffix.CompareTo(Suffix) > 0)
            {
                return -1;
            }

            if (other.Suffix.CompareTo(Suffix) < 0)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// When flag is set, every '0' in the call is replaced by MainForm.SlashZero before the
        /// line is written.
        /// </summary>
        public byte[] MakeEntry(bool flag)
        {
            string text;
            if (flag)
            {
                text = Call.Replace("0", MainForm.SlashZero) + "," + Name + "," + Notes + Environment.NewLine;
            }
            else
            {
                text = Call + "," + Name + "," + Notes + Environment.NewLine;
            }

            // Each char is cast to a single byte, so only characters below 256 survive unchanged.
            var array = new byte[text.Length];
            for (var i = 0; i < text.Length; i++)
            {
                array[i] = (byte) text[i];
            }

            return array;
        }
    }
}
