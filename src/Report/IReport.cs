/*
 * A report source supplies its data as a DataSet or DataTable, holds a title, lays out a grid
 * footer from a stream, and accepts a filter message.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using rental.General;

namespace rental.Report
{
    public interface IReport
    {
        DataSet GetDataSet();
        DataTable GetDataTable();
        string Title { get; set; }
        void SetFooterGridLayout(GridFooterControl pGridFooter,MemoryStream pStream);
        void SetFilter(string pMessage);
    }
}
