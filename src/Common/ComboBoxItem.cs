namespace DevDiaryControls.Common
{
    /// <summary>
    /// Name/id pair for project and category combo boxes. Two items are equal when their
    /// values are, so a saved selection can be found again in a refilled combo.
    /// </summary>
    public class ComboBoxItem
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ComboBoxItem(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return obj is ComboBoxItem other && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
