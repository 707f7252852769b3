using System;
using System.Globalization;
using System.Windows.Forms;
// The ListViewColumnSorter has extra comparing alhorithm for datetimes and if both strings
// end with " GB" it will assume that we want to compare the "GB" memory sizes
public class ListViewColumnSorter : System.Collections.IComparer
{
    /// <summary>
    /// This is an index into SubItems. A value beyond an item's subitems makes every comparison
    /// return 0.
    /// </summary>
    private int ColumnToSort;
    private SortOrder OrderOfSort;
    private System.Collections.CaseInsensitiveComparer ObjectCompare;

    public ListViewColumnSorter()
    {
        // Initialize the column to '0'
        ColumnToSort = 0;
        // Initialize the sort order to 'none'
        OrderOfSort = SortOrder.None;
        // Initialize the CaseInsensitiveComparer object
        ObjectCompare = new System.Collections.CaseInsensitiveComparer();
    }

    /// <summary>
    /// Returns 0 (equal) when any step throws, for example a column index past an item's subitems
    /// or an argument that is not a ListViewItem. It also returns 0 for every pair while the order
    /// is SortOrder.None.
    /// </summary>
    public int Compare(object x, object y)
    {
        try

        {
            // Cast the objects to be compared to ListViewItem objects
            ListViewItem listviewX, listviewY;
            int compareResult;
            string x1, y1;
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;
            x1 = listviewX.SubItems[ColumnToSort].Text;
            y1 = listviewY.SubItems[ColumnToSort].Text;
            try
            {
                // Dates are compared only when both texts are 19 characters and hold "/" and ":",
                // as in "25/12/2023 14:30:00". They are parsed with the current culture, and a
                // parse failure falls back to text order.
                if (x1.Contains("/") & y1.Contains("/") & x1.Contains(":") & y1.Contains(":") & x1.Length == 19 & y1.Length == 19) // it is trying to comparare datetimes
                {


                    DateTime x2 = Convert.ToDateTime(x1);
                    DateTime y2 = Convert.ToDateTime(y1);
                    compareResult = ObjectCompare.Compare(x2, y2);
                }
                else if (x1.EndsWith(" GB") && y1.EndsWith(" GB")) // it is trying to compare disk sizes
                {
                    // The comma becomes a dot and the number is read with the invariant culture,
                    // so "12,5 GB" gives 12.5 and sorts after "9,0 GB", which text order would put
                    // first. A text like "1,234.5 GB" then throws and falls back to text order.
                    double x2 = Convert.ToDouble(x1.Replace(" GB", "").Replace(",", "."), CultureInfo.InvariantCulture);
                    double y2 = Convert.ToDouble(y1.Replace(" GB", "").Replace(",", "."), CultureInfo.InvariantCulture);
                    compareResult = ObjectCompare.Compare(x2, y2);
                }
                else
                {
                    // Text is compared case-insensitively with the current culture.
                    compareResult = ObjectCompare.Compare(x1, y1);
                }
            }
            catch
            {
                // Compare the two items
                compareResult = ObjectCompare.Compare(x1, y1);
            }

            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }
        // Crashes
        catch
        {
            return 0;
        }
    }

    public int SortColumn
    {
        set
        {
            ColumnToSort = value;
        }
        get
        {
            return ColumnToSort;
        }
    }

    public SortOrder Order
    {
        set
        {
            OrderOfSort = value;
        }
        get
        {
            return OrderOfSort;
        }
    }
}
