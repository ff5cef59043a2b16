using System;
using System.Collections.Generic;
using System.Windows.Forms; 



/// <summary>
/// Especialmente util para ordenar  columnas numericas en ListView
/// </summary>
namespace Helpers
{
    /// <summary>
    /// Ascending and descending only apply to text columns; numeric columns always sort ascending,
    /// whatever Orden holds.
    /// </summary>
    public class ListViewItemComparer : System.Collections.IComparer
    {
        private int column;
        public int Column
        {
            get { return column; }
            set { column = value; }
        }
        private SortOrder orden;
        public SortOrder Orden
        {
            get { return orden; }
            set { orden = value; }
        }
        private bool numeric;
        public bool Numeric
        {
            get { return numeric; }
            set { numeric = value; }
        }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="columnIndex"></param>
        public ListViewItemComparer(int columnIndex)
        {
            Column = columnIndex;

        }
        /// <summary>
        /// Comparador de las filas
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // Are both of the ListViewItem objects null? If so, treat them as equals.

            if (item1 == null && item2 == null)
                return 0;

            // Is the first item null? If so, it is sorted before the second item,

            // which is non-null.

            if (item1 == null)
                return -1;

            // Is the second item null? If so, it is sorted after the first item,

            // which is non-null.

            if (item2 == null)
                return 1;

                
            // Comparing an item with itself returns 0 before any subitem is read.
            if (object.ReferenceEquals(item1, item2))
                return 0;
            decimal val1, val2;
            // Text that does not parse as a decimal counts as 0, so blank and non-numeric cells
            // sort together with real zeros.
            if (Numeric)
            {

                // Column must be a valid subitem index for both rows, or the indexer throws.
                if (!decimal.TryParse(item1.SubItems[Column].Text, out val1))
                    val1 = 0;
                if (!decimal.TryParse(item2.SubItems[Column].Text, out val2))
                    val2 = 0;
                return Decimal.Compare(val1, val2);
            }
            else
            {

                string cad1 = item1.SubItems[Column].Text;

                string cad2 = item2.SubItems[Column].Text;
                


                if (Orden == SortOrder.Ascending)
                {
                    return String.Compare(cad1, cad2);
                }
                else
                {
                    // Negating the comparison reverses the order without a second comparer.
                    return -String.Compare(cad1, cad2);
                }
            }
            
        }
    }
}
