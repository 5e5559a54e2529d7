/*
 * Represents a screen resolution choice for a combo box. It has a display text, value equality,
 * ordering by width then height, and a fixed list of default sizes.
 */
using System;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    public class SizeComboItem : System.IComparable
    {
        private int m_resX;
        private int m_resY;

        public SizeComboItem() { }

        public SizeComboItem(int resX, int resY)
        {
            this.m_resX = resX;
            this.m_resY = resY;
        }

        public int ResX
        {
            get
            {
                return m_resX;
            }
            set
            {
                m_resX = value;
            }
        }

        public int ResY
        {
            get
            {
                return m_resY;
            }
            set
            {
                m_resY = value;
            }
        }

        public string DisplayText
        {
            get
            {
                // -1 by -1 marks the custom entry; any other pair prints as "width x height", so
                // 1024 and 768 give "1024 x 768".
                if (this.m_resX == -1 && this.m_resY == -1)
                {
                    return "Custom";
                }
                else
                {
                    return this.m_resX.ToString() + " x " + this.m_resY.ToString();
                }
            }
        }

        /// <summary>
        /// Equal on width and height, and the hash code below follows the same fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or another type is not equal.
            if (!typeof(SizeComboItem).IsInstanceOfType(obj))
            {
                return false;
            }

            return this.m_resX == ((SizeComboItem)obj).ResX
                && this.m_resY == ((SizeComboItem)obj).ResY;
        }

        public override int GetHashCode()
        {
            // unchecked lets large widths wrap instead of throwing. For 1024 x 768, 1024*397 =
            // 406528, and XOR with 768 yields 407296 because the low ten bits of 406528 are zero.
            return unchecked((this.m_resX * 397) ^ this.m_resY);
        }

        public int CompareTo(object obj)
        {
            SizeComboItem item = obj as SizeComboItem;
            // Width decides first and height breaks ties; 1280 x 800 sorts before 1280 x 1024,
            // which sorts before 1400 x 1050.
            if(this.ResX != item.ResX)
            {
                return this.ResX.CompareTo(item.ResX);
            }

            if (this.ResY != item.ResY)
            {
                return this.ResY.CompareTo(item.ResY);
            }

            return 0;
        }

        public static List<SizeComboItem> DefaultSizes()
        {
            // Each call returns a new list, already in CompareTo order, so callers may change or
            // sort it without affecting later calls; the custom -1 x -1 entry is not included.
            return new List<SizeComboItem>()
            {
                new SizeComboItem(640,  480),
                new SizeComboItem(800,  600),
                new SizeComboItem(1024, 768),
                new SizeComboItem(1152, 864),
                new SizeComboItem(1280, 800),
                new SizeComboItem(1280, 1024),
                new SizeComboItem(1400, 1050),
                new SizeComboItem(1440, 900),
                new SizeComboItem(1600, 1200),
                new SizeComboItem(1680, 1050),
                new SizeComboItem(1920, 1200),
                new SizeComboItem(2048, 1536),
                new SizeComboItem(2560, 1600),
            };

        }
    }
}
