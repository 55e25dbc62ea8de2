namespace Raltanex.Utils
{
    /// <summary>
    /// List item with a shown text and a value. Items are equal when their values are equal,
    /// and an item equals its own value, so a list can be asked whether it holds a value.
    /// </summary>
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public ComboItem(object text, object value)
        {
            this.Text = text == null ? null : text.ToString();
            this.Value = value;
        }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            var item = obj as ComboItem;
            return object.Equals(Value, item != null ? item.Value : obj);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
