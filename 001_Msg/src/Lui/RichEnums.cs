/*
 * Declares rich-text alignment choices and element kinds: text, image, animation and newline.
 */
namespace Lui
{
	public enum RichAlignType
	{
		DESIGN_CENTER = 0,
		LEFT_TOP = 1,
	}

	public enum RichType
	{
		TEXT = 0,
		IMAGE = 1,
		ANIM = 2,
		NEWLINE = 3,
	}
}
