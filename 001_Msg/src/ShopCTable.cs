/// <summary>
/// Shop row table that adds nothing to BaseTable&lt;ShopCVO&gt;.
/// </summary>
public class ShopCTable : BaseTable<ShopCVO>
{
}
