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

        public SplitCall(string call, string name, string notes)
        {
            Call = call;
            Name = name;
            Notes = notes;
            Country = 0;
            var digitStart = -1;
            var digitEnd = -1;
            var k = -1;
            // Finds the first run of digits and the first non-digit after it.
            // 'Ø' counts as a digit so a slashed zero still marks the area.
            while (digitEnd < 0 && k < Call.Length - 1)
            {
                k++;
                if ((Call[k] >= '0' && Call[k] <= '9') || Call[k] == 'Ø')
                {
                    if (digitStart < 0)
                    {
                        digitStart = k;
                    }
                }

                if (Call[k] < '0' || Call[k] > '9')
                {
                    if (Call[k] != 'Ø' && digitStart >= 0)
                    {
                        digitEnd = k;
                    }
                }
            }

            // No digit at all: the whole call becomes the prefix and Area 10 sorts it after areas
            // 0 to 9.
            if (digitStart < 0)
            {
                Prefix = Call;
                Area = 10;
                Suffix = "";
                return;
            }

            if (digitEnd < 0)
            {
                Prefix = Call.Substring(0, digitStart);
                Area = 10;
                Suffix = "";
                return;
            }

            Prefix = Call.Substring(0, digitStart);
            if (Call[digitStart] == 'Ø')
            {
                Area = 0;
            }
            else
            {
                // A run starting with a slashed zero is handled above and a later one reads as 0,
                // e.g. "K7ABC" gives Prefix "K", Area 7, Suffix "ABC", and "K1ØABC" gives Area 10.
                Area = int.Parse(Call.Substring(digitStart, digitEnd - digitStart).Replace('Ø', '0'));
            }

            Suffix = Call.Substring(digitEnd);
            // A "/" in the suffix means a portable area, so the first digit run after it replaces
            // Area, e.g. "W1ABC/4" gives Area 4.
            if (Suffix.LastIndexOf("/") >= 0)
            {
                digitStart = -1;
                digitEnd = -1;
                k = -1;
                while (digitEnd < 0 && k < Suffix.Length - 1)
                {
                    k++;
                    if ((Suffix[k] >= '0' && Suffix[k] <= '9') || Suffix[k] == 'Ø')
                    {
                        if (digitStart < 0)
                        {
                            digitStart = k;
                        }
                    }

                    if (Suffix[k] < '0' || Suffix[k] > '9')
                    {
                        if (Suffix[k] != 'Ø' && digitStart >= 0)
                        {
                            digitEnd = k;
                        }
                    }
                }

                // With no digit in the suffix, as in "VE3AAA/P", the area stays.
                if (digitStart >= 0)
                {
                    string area;
                    if (digitEnd < 0)
                    {
                        area = Suffix.Substring(digitStart);
                    }
                    else
                    {
                        area = Suffix.Substring(digitStart, digitEnd - digitStart);
                    }

                    Area = int.Parse(area.Replace(MainForm.SlashZero, "0"));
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
        /// When useSlashZero is set, every '0' in the call is replaced by MainForm.SlashZero before
        /// the line is written.
        /// </summary>
        public byte[] MakeEntry(bool useSlashZero)
        {
            string text;
            if (useSlashZero)
            {
                text = Call.Replace("0", MainForm.SlashZero) + "," + Name + "," + Notes + Environment.NewLine;
            }
            else
            {
                text = Call + "," + Name + "," + Notes + Environment.NewLine;
            }

            // Each char is cast to a single byte, so only characters below 256 survive unchanged.
            var bytes = new byte[text.Length];
            for (var i = 0; i < text.Length; i++)
            {
                bytes[i] = (byte) text[i];
            }

            return bytes;
        }
    }
}
