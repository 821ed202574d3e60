using System.Collections.Generic;

namespace UI_struct
{
    /// <summary>
    /// Two parallel lists read from one table cell, such as the jump targets of an item with their
    /// values; either is null when the cell lacks it.
    /// </summary>
    public struct MapList<T>
    {
        public List<T> Key;
        public List<T> Value;
    }
}
