namespace UI_struct
{
    /// <summary>
    /// A key with its value, as the tables write them "key:value": an item id and its count, a
    /// property and its amount, a story and its node. -1 as the key marks an empty entry.
    /// </summary>
    public struct Map
    {
        public int Key;
        public int Value;

        public Map(int key, int value)
        {
            Key = key;
            Value = value;
        }
    }
}
