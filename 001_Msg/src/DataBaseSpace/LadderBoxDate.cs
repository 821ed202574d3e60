/*
 * Stores one ladder reward box as received from the server: its id, current and required value,
 * and the open-finish time.
 */
namespace DataBaseSpace
{
    public class LadderBoxDate
    {
        private int boxId;//宝箱ID
        private int value;//当前奇迹值
        private int completeValue;//完成时须要的奇迹值
        private int time;//开箱完成的时间戳，没扔没0
        public LadderBoxDate()
        {

        }

        public int BoxId
        {
            get { return boxId; }
            set { boxId = value; }
        }

        public int Value
        {
            get { return value; }
            set
            {
              this.value=value;
            }
        }

        public int CompleteValue
        {
            get { return completeValue; }
            set { completeValue = value; }
        }

        public int Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// Copies all four fields from the server message through the properties, overwriting
        /// earlier values; LadderData calls it both when building and when refreshing a box.
        /// </summary>
        public void SetInfo(Msg.ArenaBoxInfo data)
        {
            this.BoxId = data.boxId;
            this.CompleteValue = data.completeValue;
            this.Time = data.time;
            this.Value = data.value;
        }
    }
}
