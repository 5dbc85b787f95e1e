namespace DataShared
{
    /// <summary>
    /// A combo box item: the ComboBox shows Display and the forms store Value.
    /// </summary>
    public class CBData
    {
        public CBData(string display, string value)
        {
            this.Display = display;
            this.Value = value;
        }

        public string Display { get; set; }
        public string Value { get; private set; }

        public override string ToString()
        {
            return this.Display;
        }
    }
}
