namespace rental.Report.Shipping
{
    partial class CustomerOrderReport
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRSummary xrSummary4 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary6 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary7 = new DevExpress.XtraReports.UI.XRSummary();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            aHeaderSummaryPanel = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            aMainDataTable = new System.Data.DataTable();
            dataColumn1 = new System.Data.DataColumn();
            dataColumn2 = new System.Data.DataColumn();
            dataColumn3 = new System.Data.DataColumn();
            dataColumn4 = new System.Data.DataColumn();
            dataColumn5 = new System.Data.DataColumn();
            dataColumn6 = new System.Data.DataColumn();
            dataColumn7 = new System.Data.DataColumn();
            dataColumn8 = new System.Data.DataColumn();
            dataColumn9 = new System.Data.DataColumn();
            dataColumn10 = new System.Data.DataColumn();
            dataColumn11 = new System.Data.DataColumn();
            dataColumn12 = new System.Data.DataColumn();
            dataColumn13 = new System.Data.DataColumn();
            dataColumn14 = new System.Data.DataColumn();
            dataColumn15 = new System.Data.DataColumn();
            dataColumn25 = new System.Data.DataColumn();
            dataColumn26 = new System.Data.DataColumn();
            dataColumn27 = new System.Data.DataColumn();
            dataColumn28 = new System.Data.DataColumn();
            dataColumn29 = new System.Data.DataColumn();
            dataColumn32 = new System.Data.DataColumn();
            dataColumn33 = new System.Data.DataColumn();
            dataColumn34 = new System.Data.DataColumn();
            xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            ruleHeaderVisible = new DevExpress.XtraReports.UI.FormattingRule();
            xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            aPrintDate = new DevExpress.XtraReports.UI.XRLabel();
            aCompany1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            SubBand2 = new DevExpress.XtraReports.UI.SubBand();
            aRemark = new DevExpress.XtraReports.UI.XRLabel();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            aMainDataSet = new System.Data.DataSet();
            aDetailDataTable = new System.Data.DataTable();
            dataColumn16 = new System.Data.DataColumn();
            dataColumn17 = new System.Data.DataColumn();
            dataColumn18 = new System.Data.DataColumn();
            dataColumn19 = new System.Data.DataColumn();
            dataColumn20 = new System.Data.DataColumn();
            dataColumn21 = new System.Data.DataColumn();
            dataColumn30 = new System.Data.DataColumn();
            dataColumn31 = new System.Data.DataColumn();
            aCargoDataTable = new System.Data.DataTable();
            dataColumn22 = new System.Data.DataColumn();
            dataColumn23 = new System.Data.DataColumn();
            dataColumn24 = new System.Data.DataColumn();
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            ruleHide = new DevExpress.XtraReports.UI.FormattingRule();
            GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            xrLine6 = new DevExpress.XtraReports.UI.XRLine();
            xrLine5 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            xrCrossBandBox1 = new DevExpress.XtraReports.UI.XRCrossBandBox();
            ((System.ComponentModel.ISupportInitialize)(aMainDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aMainDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aDetailDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aCargoDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { aHeaderSummaryPanel, xrLabel32, xrLabel26, xrLabel25, xrLabel24, xrLabel23, xrLabel22, xrLabel16, xrLabel15, xrLabel14 });
            Detail.HeightF = 23.00002F;
            Detail.KeepTogether = true;
            Detail.KeepTogetherWithDetailReports = true;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("date_ship", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // aHeaderSummaryPanel
            // 
            aHeaderSummaryPanel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel47, xrLabel37 });
            aHeaderSummaryPanel.FormattingRules.Add(ruleHeaderVisible);
            aHeaderSummaryPanel.LocationFloat = new DevExpress.Utils.PointFloat(473.7921F, 0F);
            aHeaderSummaryPanel.Name = "aHeaderSummaryPanel";
            aHeaderSummaryPanel.SizeF = new System.Drawing.SizeF(225.2079F, 23F);
            aHeaderSummaryPanel.Visible = false;
            // 
            // xrLabel47
            // 
            xrLabel47.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel47.BorderWidth = 1F;
            xrLabel47.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.qty") });
            xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(2.624194F, 0F);
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel47.SizeF = new System.Drawing.SizeF(61.45871F, 23F);
            xrLabel47.StylePriority.UseBorders = false;
            xrLabel47.StylePriority.UseBorderWidth = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrSummary4.FormatString = "{0:n0}";
            xrSummary4.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabel47.Summary = xrSummary4;
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // aMainDataTable
            // 
            aMainDataTable.Columns.AddRange(new System.Data.DataColumn[] { dataColumn1, dataColumn2, dataColumn3, dataColumn4, dataColumn5, dataColumn6, dataColumn7, dataColumn8, dataColumn9, dataColumn10, dataColumn11, dataColumn12, dataColumn13, dataColumn14, dataColumn15, dataColumn25, dataColumn26, dataColumn27, dataColumn28, dataColumn29, dataColumn32, dataColumn33, dataColumn34 });
            aMainDataTable.Constraints.AddRange(new System.Data.Constraint[] { new System.Data.UniqueConstraint("Constraint1", new string[] { "_auto_id" }, true) });
            aMainDataTable.PrimaryKey = new System.Data.DataColumn[] { dataColumn14 };
            aMainDataTable.TableName = "MainDataTable";
            // 
            // dataColumn1
            // 
            dataColumn1.ColumnName = "order_no";
            // 
            // dataColumn2
            // 
            dataColumn2.ColumnName = "container";
            // 
            // dataColumn3
            // 
            dataColumn3.ColumnName = "origin";
            // 
            // dataColumn4
            // 
            dataColumn4.ColumnName = "item";
            // 
            // dataColumn5
            // 
            dataColumn5.ColumnName = "item_type";
            // 
            // dataColumn6
            // 
            dataColumn6.ColumnName = "qty";
            dataColumn6.DataType = typeof(decimal);
            // 
            // dataColumn7
            // 
            dataColumn7.ColumnName = "weight";
            // 
            // dataColumn8
            // 
            dataColumn8.ColumnName = "weight_total";
            dataColumn8.DataType = typeof(decimal);
            // 
            // dataColumn9
            // 
            dataColumn9.ColumnName = "date_ship";
            dataColumn9.DataType = typeof(System.DateTime);
            // 
            // dataColumn10
            // 
            dataColumn10.ColumnName = "date_last";
            dataColumn10.DataType = typeof(System.DateTime);
            // 
            // dataColumn11
            // 
            dataColumn11.ColumnName = "date_release";
            dataColumn11.DataType = typeof(System.DateTime);
            // 
            // dataColumn12
            // 
            dataColumn12.ColumnName = "transport";
            // 
            // dataColumn13
            // 
            dataColumn13.ColumnName = "date_handover";
            // 
            // dataColumn14
            // 
            dataColumn14.AllowDBNull = false;
            dataColumn14.ColumnName = "_auto_id";
            dataColumn14.DataType = typeof(long);
            // 
            // dataColumn15
            // 
            dataColumn15.ColumnName = "status";
            // 
            // dataColumn25
            // 
            dataColumn25.ColumnName = "main_date";
            dataColumn25.DataType = typeof(System.DateTime);
            // 
            // dataColumn26
            // 
            dataColumn26.ColumnName = "company";
            // 
            // dataColumn27
            // 
            dataColumn27.ColumnName = "remark";
            // 
            // dataColumn28
            // 
            dataColumn28.ColumnName = "out_status";
            // 
            // dataColumn29
            // 
            dataColumn29.ColumnName = "customer";
            // 
            // dataColumn32
            // 
            dataColumn32.ColumnName = "header_visible";
            dataColumn32.DataType = typeof(bool);
            dataColumn32.DefaultValue = true;
            // 
            // dataColumn33
            // 
            dataColumn33.ColumnName = "cargo_remark";
            // 
            // dataColumn34
            // 
            dataColumn34.ColumnName = "index";
            // 
            // xrLabel37
            // 
            xrLabel37.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrLabel37.BorderWidth = 1F;
            xrLabel37.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.weight_total") });
            xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(119.2079F, 0F);
            xrLabel37.Name = "xrLabel37";
            xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel37.SizeF = new System.Drawing.SizeF(104.9584F, 23F);
            xrLabel37.StylePriority.UseBorders = false;
            xrLabel37.StylePriority.UseBorderWidth = false;
            xrLabel37.StylePriority.UseTextAlignment = false;
            xrSummary5.FormatString = "{0:n4}";
            xrSummary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabel37.Summary = xrSummary5;
            xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ruleHeaderVisible
            // 
            ruleHeaderVisible.Condition = "[header_visible]";
            ruleHeaderVisible.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            ruleHeaderVisible.Name = "ruleHeaderVisible";
            // 
            // xrLabel32
            // 
            xrLabel32.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "status") });
            xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(836.5003F, 0F);
            xrLabel32.Name = "xrLabel32";
            xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel32.SizeF = new System.Drawing.SizeF(69.79156F, 23F);
            xrLabel32.StylePriority.UseTextAlignment = false;
            xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel26
            // 
            xrLabel26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "date_handover") });
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(1037.875F, 0F);
            xrLabel26.Multiline = true;
            xrLabel26.Name = "xrLabel26";
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(84.12598F, 23F);
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel25
            // 
            xrLabel25.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "transport") });
            xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(977.5417F, 0F);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel25.SizeF = new System.Drawing.SizeF(60.33344F, 23F);
            xrLabel25.StylePriority.UseTextAlignment = false;
            xrLabel25.Text = "xrLabel25";
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel24
            // 
            xrLabel24.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "date_release", "{0:MM/dd}") });
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(906.2919F, 0F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(71.24982F, 23F);
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "xrLabel24";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel23
            // 
            xrLabel23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "date_last", "{0:MM/dd}") });
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(767.7503F, 0F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(68.75006F, 23F);
            xrLabel23.StylePriority.UseTextAlignment = false;
            xrLabel23.Text = "xrLabel23";
            xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel22
            // 
            xrLabel22.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "date_ship", "{0:MM/dd}") });
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(699.0003F, 0F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(68.75F, 23F);
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "xrLabel22";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel16
            // 
            xrLabel16.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "origin") });
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(230.0415F, 0F);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(69.45833F, 23F);
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "xrLabel16";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel15
            // 
            xrLabel15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "container") });
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(125.9583F, 0F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(104.0832F, 23F);
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "xrLabel15";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "order_no") });
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(12.08284F, 0F);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(113.8755F, 23F);
            xrLabel14.StylePriority.UsePadding = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "xrLabel14";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel21
            // 
            xrLabel21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "weight_total", "{0:n4}") });
            xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(457.7494F, 36.16665F);
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel21.SizeF = new System.Drawing.SizeF(104.9585F, 23F);
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "xrLabel21";
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel20
            // 
            xrLabel20.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "weight") });
            xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(401.5824F, 36.16665F);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel20.SizeF = new System.Drawing.SizeF(56.16687F, 23F);
            xrLabel20.StylePriority.UseTextAlignment = false;
            xrLabel20.Text = "xrLabel20";
            xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel19
            // 
            xrLabel19.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "qty", "{0:n0}") });
            xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(357.9169F, 36.16665F);
            xrLabel19.Name = "xrLabel19";
            xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel19.SizeF = new System.Drawing.SizeF(46.7915F, 23F);
            xrLabel19.StylePriority.UseTextAlignment = false;
            xrLabel19.Text = "xrLabel19";
            xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel18
            // 
            xrLabel18.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "item_type") });
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(271.3751F, 36.16665F);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new System.Drawing.SizeF(85.41696F, 23F);
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "xrLabel18";
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "item") });
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(166.1665F, 36.16665F);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(105.2086F, 23F);
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "xrLabel17";
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 20F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 20F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { aPrintDate, aCompany1, xrLabel1, xrLabel2, xrLabel3, xrLabel4, xrLabel5, xrLabel7, xrLabel6, xrLabel9, xrLabel8, xrLabel10, xrLine1, xrLabel34, xrLabel11, xrLabel12, xrLabel13, xrLabel17, xrLabel18, xrLabel19, xrLabel20, xrLabel21 });
            PageHeader.HeightF = 108.5834F;
            PageHeader.Name = "PageHeader";
            // 
            // aPrintDate
            // 
            aPrintDate.LocationFloat = new DevExpress.Utils.PointFloat(958.6667F, 36.16665F);
            aPrintDate.Name = "aPrintDate";
            aPrintDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            aPrintDate.SizeF = new System.Drawing.SizeF(159.2918F, 23F);
            aPrintDate.StylePriority.UsePadding = false;
            aPrintDate.StylePriority.UseTextAlignment = false;
            aPrintDate.Text = "aPrintDate";
            aPrintDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // aCompany1
            // 
            aCompany1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            aCompany1.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            aCompany1.Name = "aCompany1";
            aCompany1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            aCompany1.SizeF = new System.Drawing.SizeF(1107.958F, 33.00001F);
            aCompany1.StylePriority.UseFont = false;
            aCompany1.StylePriority.UseTextAlignment = false;
            aCompany1.Text = "Company";
            aCompany1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            aCompany1.Visible = false;
            // 
            // xrLabel1
            // 
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(11.04177F, 83.33334F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(114.9168F, 21.24999F);
            xrLabel1.StylePriority.UsePadding = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "訂貨單號";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(125.9586F, 83.33334F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(104.0832F, 21.24999F);
            xrLabel2.StylePriority.UsePadding = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "櫃號";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(230.0418F, 83.33334F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(69.45831F, 21.24999F);
            xrLabel3.StylePriority.UsePadding = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "生產國家";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLabel4
            // 
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(299.5001F, 83.33334F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(105.2083F, 21.25F);
            xrLabel4.StylePriority.UsePadding = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "貨品";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(405.6664F, 83.33334F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(85.41693F, 21.25F);
            xrLabel5.StylePriority.UsePadding = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "廠號";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(537.875F, 83.33337F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(56.1665F, 21.25F);
            xrLabel7.StylePriority.UsePadding = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "件重(kgs)";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLabel6
            // 
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(491.0833F, 84.33336F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(46.79166F, 21.24999F);
            xrLabel6.StylePriority.UsePadding = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "件數";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            // 
            // xrLabel9
            // 
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(700.0418F, 63.5417F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(68.75F, 41.04167F);
            xrLabel9.StylePriority.UsePadding = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "船到日期\r\n(月/日)";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLabel8
            // 
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(594.0416F, 83.33337F);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(106.0002F, 21.24999F);
            xrLabel8.StylePriority.UsePadding = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "總重量(T)";
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            // 
            // xrLabel10
            // 
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(768.7918F, 63.5417F);
            xrLabel10.Multiline = true;
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(68.75F, 41.04167F);
            xrLabel10.StylePriority.UsePadding = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "尾期日期\r\n(月/日)";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLine1
            // 
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(11.04177F, 105.5834F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(1107.959F, 2.999969F);
            // 
            // xrLabel34
            // 
            xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(837.5419F, 63.5417F);
            xrLabel34.Multiline = true;
            xrLabel34.Name = "xrLabel34";
            xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel34.SizeF = new System.Drawing.SizeF(68.75F, 41.04167F);
            xrLabel34.StylePriority.UsePadding = false;
            xrLabel34.StylePriority.UseTextAlignment = false;
            xrLabel34.Text = "電放狀態";
            xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLabel11
            // 
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(906.2919F, 63.54163F);
            xrLabel11.Multiline = true;
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(71.25006F, 41.04168F);
            xrLabel11.StylePriority.UsePadding = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "確定\r\n電放/提單";
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // xrLabel12
            // 
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(977.542F, 63.54167F);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(62.83301F, 41.04168F);
            xrLabel12.StylePriority.UsePadding = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "交單運輸";
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel13
            // 
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(1040.375F, 63.54167F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(78.62512F, 41.04167F);
            xrLabel13.StylePriority.UsePadding = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "交單日期";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomCenter;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo1 });
            PageFooter.HeightF = 29.16667F;
            PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Format = "Page: {0}/{1}";
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(1107.958F, 23F);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel52, xrLabel49, xrLabel48, xrLabel44, xrLabel45, xrLabel42, xrLabel43, xrLabel40, xrLabel41, xrLabel39, xrLabel38 });
            GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("_auto_id", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeader1.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WithFirstDetail;
            GroupHeader1.HeightF = 50.08335F;
            GroupHeader1.KeepTogether = true;
            GroupHeader1.Name = "GroupHeader1";
            GroupHeader1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand1 });
            // 
            // xrLabel52
            // 
            xrLabel52.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "index") });
            xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(15.08333F, 2.083333F);
            xrLabel52.Name = "xrLabel52";
            xrLabel52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel52.SizeF = new System.Drawing.SizeF(26.58361F, 23F);
            xrLabel52.StylePriority.UseTextAlignment = false;
            xrLabel52.Text = "xrLabel52";
            xrLabel52.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel49
            // 
            xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(720.1659F, 25.08334F);
            xrLabel49.Name = "xrLabel49";
            xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel49.SizeF = new System.Drawing.SizeF(62.12335F, 23F);
            xrLabel49.StylePriority.UsePadding = false;
            xrLabel49.StylePriority.UseTextAlignment = false;
            xrLabel49.Text = "總重量:";
            xrLabel49.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabel49.Visible = false;
            // 
            // xrLabel48
            // 
            xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(661.4996F, 27.08335F);
            xrLabel48.Name = "xrLabel48";
            xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel48.SizeF = new System.Drawing.SizeF(58.66626F, 23F);
            xrLabel48.StylePriority.UsePadding = false;
            xrLabel48.StylePriority.UseTextAlignment = false;
            xrLabel48.Text = "總件數:";
            xrLabel48.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrLabel48.Visible = false;
            // 
            // xrLabel44
            // 
            xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(415.4583F, 25.08334F);
            xrLabel44.Name = "xrLabel44";
            xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel44.SizeF = new System.Drawing.SizeF(71.87503F, 23F);
            xrLabel44.StylePriority.UsePadding = false;
            xrLabel44.StylePriority.UseTextAlignment = false;
            xrLabel44.Text = "放貨狀態:";
            xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel45
            // 
            xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "out_status", "{0:yyyy/MM/dd}") });
            xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(487.3336F, 25.08334F);
            xrLabel45.Name = "xrLabel45";
            xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel45.SizeF = new System.Drawing.SizeF(144.3749F, 23F);
            xrLabel45.StylePriority.UseTextAlignment = false;
            xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel42
            // 
            xrLabel42.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "main_date", "{0:yyyy/MM/dd}") });
            xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(487.3336F, 2.083333F);
            xrLabel42.Name = "xrLabel42";
            xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel42.SizeF = new System.Drawing.SizeF(144.3749F, 23F);
            xrLabel42.StylePriority.UseTextAlignment = false;
            xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel43
            // 
            xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(415.4583F, 2.083333F);
            xrLabel43.Name = "xrLabel43";
            xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel43.SizeF = new System.Drawing.SizeF(71.87521F, 23F);
            xrLabel43.StylePriority.UsePadding = false;
            xrLabel43.StylePriority.UseTextAlignment = false;
            xrLabel43.Text = "日期:";
            xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel40
            // 
            xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(41.66695F, 25.08334F);
            xrLabel40.Name = "xrLabel40";
            xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel40.SizeF = new System.Drawing.SizeF(96.79163F, 23F);
            xrLabel40.StylePriority.UsePadding = false;
            xrLabel40.StylePriority.UseTextAlignment = false;
            xrLabel40.Text = "外國發貨公司:";
            xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel41
            // 
            xrLabel41.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "company") });
            xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(138.4585F, 25.08334F);
            xrLabel41.Name = "xrLabel41";
            xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel41.SizeF = new System.Drawing.SizeF(265.5414F, 23F);
            xrLabel41.StylePriority.UseTextAlignment = false;
            xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel39
            // 
            xrLabel39.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "customer") });
            xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(138.4585F, 2.083333F);
            xrLabel39.Name = "xrLabel39";
            xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel39.SizeF = new System.Drawing.SizeF(265.5414F, 23F);
            xrLabel39.StylePriority.UseTextAlignment = false;
            xrLabel39.Text = "xrLabel39";
            xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel38
            // 
            xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(41.66694F, 2.083333F);
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel38.SizeF = new System.Drawing.SizeF(96.79163F, 23F);
            xrLabel38.StylePriority.UsePadding = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            xrLabel38.Text = "客戶:";
            xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // SubBand1
            // 
            SubBand1.Expanded = false;
            SubBand1.HeightF = 54.04167F;
            SubBand1.Name = "SubBand1";
            SubBand1.Visible = false;
            // 
            // GroupFooter1
            // 
            GroupFooter1.HeightF = 0F;
            GroupFooter1.Name = "GroupFooter1";
            GroupFooter1.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] { SubBand2 });
            // 
            // SubBand2
            // 
            SubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { aRemark, xrLine2 });
            SubBand2.HeightF = 27.99998F;
            SubBand2.Name = "SubBand2";
            // 
            // aRemark
            // 
            aRemark.CanShrink = true;
            aRemark.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "remark") });
            aRemark.LocationFloat = new DevExpress.Utils.PointFloat(9.999514F, 0F);
            aRemark.Multiline = true;
            aRemark.Name = "aRemark";
            aRemark.Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 10, 0, 0, 100F);
            aRemark.SizeF = new System.Drawing.SizeF(1107.959F, 2F);
            aRemark.StylePriority.UseFont = false;
            aRemark.StylePriority.UsePadding = false;
            // 
            // xrLine2
            // 
            xrLine2.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(9.999514F, 25F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(1107.958F, 2.999979F);
            xrLine2.Visible = false;
            // 
            // xrLabel50
            // 
            xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(356.375F, 1.750024F);
            xrLabel50.Name = "xrLabel50";
            xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel50.SizeF = new System.Drawing.SizeF(118.0413F, 21.24999F);
            xrLabel50.StylePriority.UsePadding = false;
            xrLabel50.StylePriority.UseTextAlignment = false;
            xrLabel50.Text = "總數:";
            xrLabel50.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // aMainDataSet
            // 
            aMainDataSet.DataSetName = "MainDataSet";
            aMainDataSet.Relations.AddRange(new System.Data.DataRelation[] { new System.Data.DataRelation("Relation1", "MainDataTable", "DetailDataTable", new string[] { "_auto_id" }, new string[] { "main_auto_id" }, false), new System.Data.DataRelation("Relation2", "MainDataTable", "CargoDataTable", new string[] { "_auto_id" }, new string[] { "main_auto_id" }, false) });
            aMainDataSet.Tables.AddRange(new System.Data.DataTable[] { aMainDataTable, aDetailDataTable, aCargoDataTable });
            // 
            // aDetailDataTable
            // 
            aDetailDataTable.Columns.AddRange(new System.Data.DataColumn[] { dataColumn16, dataColumn17, dataColumn18, dataColumn19, dataColumn20, dataColumn21, dataColumn30, dataColumn31 });
            aDetailDataTable.Constraints.AddRange(new System.Data.Constraint[] { new System.Data.ForeignKeyConstraint("Relation1", "MainDataTable", new string[] { "_auto_id" }, new string[] { "main_auto_id" }, System.Data.AcceptRejectRule.None, System.Data.Rule.None, System.Data.Rule.None) });
            aDetailDataTable.TableName = "DetailDataTable";
            // 
            // dataColumn16
            // 
            dataColumn16.ColumnName = "item";
            // 
            // dataColumn17
            // 
            dataColumn17.ColumnName = "qty";
            dataColumn17.DataType = typeof(decimal);
            // 
            // dataColumn18
            // 
            dataColumn18.ColumnName = "weight";
            // 
            // dataColumn19
            // 
            dataColumn19.ColumnName = "weight_total";
            dataColumn19.DataType = typeof(decimal);
            // 
            // dataColumn20
            // 
            dataColumn20.ColumnName = "main_auto_id";
            dataColumn20.DataType = typeof(long);
            // 
            // dataColumn21
            // 
            dataColumn21.ColumnName = "visible";
            dataColumn21.DataType = typeof(int);
            // 
            // dataColumn30
            // 
            dataColumn30.ColumnName = "factory";
            // 
            // dataColumn31
            // 
            dataColumn31.ColumnName = "subno";
            // 
            // aCargoDataTable
            // 
            aCargoDataTable.Columns.AddRange(new System.Data.DataColumn[] { dataColumn22, dataColumn23, dataColumn24 });
            aCargoDataTable.Constraints.AddRange(new System.Data.Constraint[] { new System.Data.ForeignKeyConstraint("Relation2", "MainDataTable", new string[] { "_auto_id" }, new string[] { "main_auto_id" }, System.Data.AcceptRejectRule.None, System.Data.Rule.None, System.Data.Rule.None) });
            aCargoDataTable.TableName = "CargoDataTable";
            // 
            // dataColumn22
            // 
            dataColumn22.ColumnName = "main_auto_id";
            dataColumn22.DataType = typeof(long);
            // 
            // dataColumn23
            // 
            dataColumn23.ColumnName = "transport";
            // 
            // dataColumn24
            // 
            dataColumn24.ColumnName = "date_handover";
            dataColumn24.DataType = typeof(System.DateTime);
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail1, GroupFooter2, GroupHeader2 });
            DetailReport.DataMember = "MainDataTable.Relation1";
            DetailReport.DataSource = aMainDataSet;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel51, xrPanel1 });
            Detail1.FormattingRules.Add(ruleHide);
            Detail1.HeightF = 24.37501F;
            Detail1.KeepTogether = true;
            Detail1.Name = "Detail1";
            Detail1.BeforePrint += Detail1_BeforePrint;
            // 
            // xrLabel51
            // 
            xrLabel51.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.subno") });
            xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(12.08284F, 0F);
            xrLabel51.Name = "xrLabel51";
            xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrLabel51.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.Suppress;
            xrLabel51.SizeF = new System.Drawing.SizeF(217.9587F, 23F);
            xrLabel51.StylePriority.UseBorders = false;
            xrLabel51.StylePriority.UsePadding = false;
            xrLabel51.StylePriority.UseTextAlignment = false;
            xrLabel51.Text = "xrLabel47";
            xrLabel51.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPanel1
            // 
            xrPanel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel27, xrLabel28, xrLabel29, xrLabel30, xrLabel46 });
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(240.1248F, 0F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new System.Drawing.SizeF(476.0417F, 24.375F);
            // 
            // xrLabel27
            // 
            xrLabel27.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.item") });
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(59.37529F, 0F);
            xrLabel27.Name = "xrLabel27";
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(105.2083F, 23F);
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = "xrLabel27";
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel28
            // 
            xrLabel28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.qty", "{0:n0}") });
            xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(250.9585F, 1.375008F);
            xrLabel28.Name = "xrLabel28";
            xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel28.SizeF = new System.Drawing.SizeF(46.79156F, 23F);
            xrLabel28.StylePriority.UseTextAlignment = false;
            xrLabel28.Text = "xrLabel28";
            xrLabel28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel29
            // 
            xrLabel29.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.weight") });
            xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(297.7502F, 0F);
            xrLabel29.Name = "xrLabel29";
            xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel29.SizeF = new System.Drawing.SizeF(56.16656F, 23F);
            xrLabel29.StylePriority.UseTextAlignment = false;
            xrLabel29.Text = "xrLabel29";
            xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel30
            // 
            xrLabel30.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.weight_total", "{0:n4}") });
            xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(353.9168F, 0F);
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel30.SizeF = new System.Drawing.SizeF(104.9584F, 23F);
            xrLabel30.StylePriority.UseTextAlignment = false;
            xrLabel30.Text = "xrLabel30";
            xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel46
            // 
            xrLabel46.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.factory") });
            xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(165.5416F, 0F);
            xrLabel46.Name = "xrLabel46";
            xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel46.SizeF = new System.Drawing.SizeF(85.41696F, 23F);
            xrLabel46.StylePriority.UseTextAlignment = false;
            xrLabel46.Text = "xrLabel46";
            xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // ruleHide
            // 
            ruleHide.Condition = "[visible]=0";
            ruleHide.DataMember = "MainDataTable.Relation1";
            ruleHide.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            ruleHide.Name = "ruleHide";
            // 
            // GroupFooter2
            // 
            GroupFooter2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine6, xrLine5, xrLabel31, xrLabel33, xrLabel50 });
            GroupFooter2.HeightF = 44.87495F;
            GroupFooter2.Name = "GroupFooter2";
            // 
            // xrLine6
            // 
            xrLine6.LocationFloat = new DevExpress.Utils.PointFloat(593F, 22.99999F);
            xrLine6.Name = "xrLine6";
            xrLine6.SizeF = new System.Drawing.SizeF(104.9584F, 6.333332F);
            // 
            // xrLine5
            // 
            xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(491.0833F, 22.99999F);
            xrLine5.Name = "xrLine5";
            xrLine5.SizeF = new System.Drawing.SizeF(46.7915F, 6.333332F);
            // 
            // xrLabel31
            // 
            xrLabel31.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel31.BorderWidth = 1F;
            xrLabel31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.qty") });
            xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(491.0833F, 0F);
            xrLabel31.Name = "xrLabel31";
            xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel31.SizeF = new System.Drawing.SizeF(46.79156F, 23F);
            xrLabel31.StylePriority.UseBorders = false;
            xrLabel31.StylePriority.UseBorderWidth = false;
            xrLabel31.StylePriority.UseTextAlignment = false;
            xrSummary6.FormatString = "{0:n0}";
            xrSummary6.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabel31.Summary = xrSummary6;
            xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel33
            // 
            xrLabel33.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel33.BorderWidth = 1F;
            xrLabel33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", aMainDataTable, "Relation1.weight_total") });
            xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(593F, 0F);
            xrLabel33.Name = "xrLabel33";
            xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel33.SizeF = new System.Drawing.SizeF(104.9584F, 23F);
            xrLabel33.StylePriority.UseBorders = false;
            xrLabel33.StylePriority.UseBorderWidth = false;
            xrLabel33.StylePriority.UseTextAlignment = false;
            xrSummary7.FormatString = "{0:n4}";
            xrSummary7.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            xrLabel33.Summary = xrSummary7;
            xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // GroupHeader2
            // 
            GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] { new DevExpress.XtraReports.UI.GroupField("subno", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending) });
            GroupHeader2.HeightF = 0F;
            GroupHeader2.Name = "GroupHeader2";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.Name = "xrControlStyle1";
            // 
            // DetailReport1
            // 
            DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail2 });
            DetailReport1.DataMember = "MainDataTable.Relation2";
            DetailReport1.DataSource = aMainDataSet;
            DetailReport1.Level = 1;
            DetailReport1.Name = "DetailReport1";
            DetailReport1.Visible = false;
            // 
            // Detail2
            // 
            Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel36, xrLabel35 });
            Detail2.HeightF = 23F;
            Detail2.Name = "Detail2";
            // 
            // xrLabel36
            // 
            xrLabel36.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "MainDataTable.Relation2.date_handover", "{0:yyyy/MM/dd}") });
            xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(1039.333F, 0F);
            xrLabel36.Name = "xrLabel36";
            xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel36.SizeF = new System.Drawing.SizeF(78.625F, 23F);
            xrLabel36.StylePriority.UseTextAlignment = false;
            xrLabel36.Text = "xrLabel36";
            xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel35
            // 
            xrLabel35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "MainDataTable.Relation2.transport") });
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(976.5002F, 0F);
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel35.SizeF = new System.Drawing.SizeF(61.37494F, 23F);
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "xrLabel35";
            xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrCrossBandBox1
            // 
            xrCrossBandBox1.BorderWidth = 2F;
            xrCrossBandBox1.EndBand = SubBand2;
            xrCrossBandBox1.EndPointFloat = new DevExpress.Utils.PointFloat(13F, 22.91667F);
            xrCrossBandBox1.LocationFloat = new DevExpress.Utils.PointFloat(13F, 0F);
            xrCrossBandBox1.Name = "xrCrossBandBox1";
            xrCrossBandBox1.StartBand = GroupHeader1;
            xrCrossBandBox1.StartPointFloat = new DevExpress.Utils.PointFloat(13F, 0F);
            xrCrossBandBox1.WidthF = 1109.001F;
            // 
            // CustomerOrderReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, BottomMargin, PageHeader, PageFooter, GroupHeader1, GroupFooter1, DetailReport, DetailReport1 });
            CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] { xrCrossBandBox1 });
            DataMember = "MainDataTable";
            DataSource = aMainDataSet;
            Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] { ruleHide, ruleHeaderVisible });
            Landscape = true;
            Margins = new System.Drawing.Printing.Margins(20, 20, 20, 20);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            ShowPrintMarginsWarning = false;
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { xrControlStyle1 });
            Version = "14.2";
            ((System.ComponentModel.ISupportInitialize)(aMainDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aMainDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aDetailDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aCargoDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel aCompany1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel aPrintDate;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private System.Data.DataTable aMainDataTable;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private System.Data.DataColumn dataColumn14;
        private System.Data.DataTable aDetailDataTable;
        private System.Data.DataColumn dataColumn16;
        private System.Data.DataColumn dataColumn17;
        private System.Data.DataColumn dataColumn18;
        private System.Data.DataColumn dataColumn19;
        private System.Data.DataColumn dataColumn20;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel30;
        private DevExpress.XtraReports.UI.XRLabel xrLabel29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel28;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel33;
        public System.Data.DataSet aMainDataSet;
        private System.Data.DataColumn dataColumn15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel34;
        private System.Data.DataColumn dataColumn21;
        private DevExpress.XtraReports.UI.FormattingRule ruleHide;
        private DevExpress.XtraReports.UI.XRPanel xrPanel1;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private System.Data.DataTable aCargoDataTable;
        private System.Data.DataColumn dataColumn22;
        private System.Data.DataColumn dataColumn23;
        private System.Data.DataColumn dataColumn24;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel36;
        private DevExpress.XtraReports.UI.XRLabel xrLabel35;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private System.Data.DataColumn dataColumn25;
        private System.Data.DataColumn dataColumn26;
        private System.Data.DataColumn dataColumn27;
        private DevExpress.XtraReports.UI.XRLabel aRemark;
        private System.Data.DataColumn dataColumn28;
        private System.Data.DataColumn dataColumn29;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel xrLabel38;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private System.Data.DataColumn dataColumn30;
        private System.Data.DataColumn dataColumn31;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel50;
        private DevExpress.XtraReports.UI.SubBand SubBand2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel51;
        private DevExpress.XtraReports.UI.XRLine xrLine6;
        private DevExpress.XtraReports.UI.XRLine xrLine5;
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel49;
        private DevExpress.XtraReports.UI.XRLabel xrLabel48;
        private DevExpress.XtraReports.UI.XRLabel xrLabel37;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRPanel aHeaderSummaryPanel;
        private System.Data.DataColumn dataColumn32;
        private DevExpress.XtraReports.UI.FormattingRule ruleHeaderVisible;
        private System.Data.DataColumn dataColumn33;
        private System.Data.DataColumn dataColumn34;
        private DevExpress.XtraReports.UI.XRLabel xrLabel52;
    }
}
