// Stand-in for the game engine (UnityEngine.UI): Slider, a value held between minValue and maxValue.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [SerializeField] float sliderMin;
        [SerializeField] float sliderMax = 1f;
        [SerializeField] float sliderValue;

        public float minValue
        {
            get { return sliderMin; }
            set { sliderMin = value; this.value = sliderValue; }
        }

        public float maxValue
        {
            get { return sliderMax; }
            set { sliderMax = value; this.value = sliderValue; }
        }

        /// <summary>Kept between minValue and maxValue.</summary>
        public float value
        {
            get { return sliderValue; }
            set { sliderValue = Mathf.Clamp(value, sliderMin, sliderMax); }
        }
    }
}
