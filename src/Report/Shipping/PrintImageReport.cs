/*
 * Prints or previews one image on an A4 page. ShowReport builds a new report, puts the caller's
 * image into the picture box from the designer layout, and passes the report to
 * ReportViewer.PrintMergeReport as a list with one item. The IReport members are stubs: they
 * return null or an empty title, or do nothing.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;

using rental.AutoCode;

using memdb;
using memdb.data;
using memdb.internals;

namespace rental.Report.Shipping
{
    public partial class PrintImageReport : DevExpress.XtraReports.UI.XtraReport, IReport
    {
        #region ----- Constructor -----
        public PrintImageReport()
        {
            InitializeComponent();
        }
        #endregion

        #region ----- Interfeace IReport Methods -----
        public System.Data.DataSet GetDataSet()
        {
            return null;
        }

        public DataTable GetDataTable()
        {
            return null;
        }

        #region ----- Property Title -----

        public string Title
        {
            get { return ""; }
            set
            {
            }
        }
        #endregion

        public void SetFilter(string pMessage)
        {
        }

        public void SetFooterGridLayout(General.GridFooterControl pGridFooter, MemoryStream pStream)
        {
        }

        public void SetCompanySign(string pText)
        {
        }

        #endregion

        #region ----- Static Methods -----
        /// <summary>
        /// pPreview is passed on unchanged. The picture box uses Squeeze sizing, so an image larger
        /// than its 752 by 500 area is shrunk to fit instead of being cropped.
        /// </summary>
        public static void ShowReport(Image pImage, bool pPreview = true)
        {
            List<DevExpress.XtraReports.IReport> _ReportArray = new List<DevExpress.XtraReports.IReport>();
            PrintImageReport _Report = new PrintImageReport();
            _Report.aImage.Image = pImage;

            _ReportArray.Add(_Report);

            ReportViewer.PrintMergeReport(_ReportArray, pPreview, false, "");
        }
        #endregion
    }
}
