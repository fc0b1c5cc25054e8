namespace rental
{
    /// <summary>
    /// A combo box item: Key is the value the code reads back, Caption the text the list shows.
    /// </summary>
    public class KeyPair
    {
        public string Key { get; set; }
        public string Caption { get; set; }
        public int AutoID { get; set; }

        public KeyPair()
        {
            Key = "";
            Caption = "";
            AutoID = -1;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
