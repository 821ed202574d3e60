/*
 * Defines scroll directions plus team drag, scroll movement and team type states.
 */
namespace UI_Enum
{
    public enum ScrollDirectionEnum
    {
        Right,
        Left,
        Up,
        Down,
        /// <summary>
        /// None comes last here, value 4; the team enums put None first, at 0.
        /// </summary>
        None
    }

     public enum Team_DragStateEnum
     {
         None,
         BackToUI,
         BackToScence
     }
     public enum Team_ScrollMoveMentEnum
     {
         MoveScroll,
         HeroScrollOut
     }
     public enum Team_TypeEnum
     {
         None,
         SingleSecret,
         GroupSecret,
     }
}
