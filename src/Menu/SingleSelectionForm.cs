/*
 * Shows a modal picker whose listing control takes the caller's caption and type, loads its data,
 * and is disposed when the dialog closes; Escape or the close button cancels.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace rental.Menu {
  public partial class SingleSelectionForm : Form {
    public SingleSelectionForm() {
      InitializeComponent();
    }

    public void LoadData(string pCaption, ListingType pType) {
      aCaption.Text  = pCaption;
      aListing.Caption = pCaption;  
      aListing.Type = pType;
      aListing.CheckSql = "select * from [Flat] where flat_source_auto_id = {0}";
      // Runs last so the listing loads with its caption, type and check query already set.
      aListing.LoadData();
    }

    public static void ShowForm(string pCaption, ListingType pType) {
      using (SingleSelectionForm aForm = new SingleSelectionForm()) {
        aForm.LoadData(pCaption, pType);
        if (aForm.ShowDialog() == DialogResult.OK) { 
        }
      }
    }
  }
}
