/*
 * Shows a floating damage or heal number built from one Image per digit, then floats it up and
 * pulses its scale. init finds up to seven digit slots plus optional combo and sign images, and
 * any of these may be absent. Each setter turns the absolute value into characters, picks a sprite
 * folder and loads a sprite per character. Digit slots with no character are destroyed, not
 * hidden, and play then starts the tweens on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tool_BloodNumber :MonoBehaviour
{

		private Image image__value_1000000;
		private Image image__value_100000;
		private Image image__value_10000;
		private Image image__value_1000;
		private Image image__value_100;
		private Image image__value_10;
		private Image image__value_1;

		private Image image__combo_num;
		private Image image__sign;

		/// <summary>
		/// The slots are ordered from the 1000000 image down to the 1 image. Setters fill them from
		/// index 0, so digits go into the first slots whatever their labels say.
		/// </summary>
		private Image[] arrImage;
		private bool isInit = false;
		/// <summary>
		/// When false, play only moves the number up and skips the scale pulse.
		/// </summary>
		public bool needScale = true;

		void Start ()
		{
				this.init ();
		}

		/// <summary>
		/// Returns null when the child is missing, so callers check each slot before use.
		/// </summary>
		private Image get_image (string name)
		{
				Image image = null;
				Transform trans = this.transform.Find (name);
				if (trans != null) {
						image = trans.GetComponent<Image> ();
				}
				return image;
		}

		private void init ()
		{
				// Nothing in init sets isInit, so every setter call repeats the child lookups.
				if (this.isInit) {
						return; 
				}
				this.image__value_1000000 = get_image ("image__value_1000000");
				this.image__value_100000 = get_image ("image__value_100000");
				this.image__value_10000 = get_image ("image__value_10000");
				this.image__value_1000 = get_image ("image__value_1000");
				this.image__value_100 = get_image ("image__value_100");
				this.image__value_10 = get_image ("image__value_10");
				this.image__value_1 = get_image ("image__value_1");

				#region NullCheck
		
				Transform ct = this.transform.Find ("image__combo_num");
				if (ct != null) {
						this.image__combo_num = ct.GetComponent<Image> ();
				}
				Transform st = this.transform.Find ("image__sign");
				if (st != null) {
						this.image__sign = st.GetComponent<Image> ();
				}
		
				#endregion
		
				this.arrImage = new Image[] {
						this.image__value_1000000,
						this.image__value_100000,
						this.image__value_10000,
						this.image__value_1000,
						this.image__value_100,
						this.image__value_10,
						this.image__value_1
				};
		}

		private void play ()
		{
				DelayHelper.NextFrameDo (() => {
						// localPosition is read inside the deferred action, so the 50 unit rise
						// starts from where the object is on the next frame.
						Vector3 pos = this.transform.localPosition;
						Vector3 newpos = new Vector3 (pos.x, pos.y + 50, pos.z);
						TweenHelper.MoveTo (this.gameObject, newpos, 0.8f, true, 0.0f);
						if(this.needScale){
							// The grow to 1.5 and the shrink back to 1 each take 0.4. The second
							// call gets 0.4 where the first gets 0, which places it after the
							// first.
							TweenHelper.ScaleTo (this.gameObject, new Vector3 (1.5f, 1.5f, 1.5f), 0.4f, 0f);
							TweenHelper.ScaleTo (this.gameObject, Vector3.one, 0.4f, 0.4f);
						}
		
				});
		}
	
		/// <summary>
		/// 显示血量
		/// </summary>
		/// <param name="num">Number.</param>
		/// <param name="isAdd">Is add.</param>
		/// <param name="combo">Combo.</param>
		public void SetBloodNumber (int num, bool isAdd, int combo = 0)
		{
				init ();
				// The sign decides only the folder; the number is shown as its absolute value.
				string sdir = !isAdd ? "Battle/ReduceBlood/" : "Battle/AddBlood/";
				// For example, num -352 gives the characters '3','5','2'.
				char[] chs = Mathf.Abs (num).ToString ().ToCharArray ();
				if (this.image__combo_num != null) {
						this.image__combo_num.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number ("Battle/Combo/" + combo);
				}
				if (this.image__sign != null) {
						this.image__sign.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number (sdir + "Sign");
				}
				// With "352", slots 0 to 2 get the sprites for 3, 5 and 2, and slots 3 to 6 are
				// destroyed.
				for (int i = 0; i < this.arrImage.Length; i++) {
						if (chs.Length > i && this.arrImage [i] != null) {
								this.arrImage [i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number (sdir + chs [i]);
						} else if (this.arrImage [i] != null) {
								Destroy (arrImage [i].gameObject);
						}
				}
				this.play ();
		}

		public void SetMagicNumber (int num, bool isAdd)
		{
				init ();
				string sdir = "Battle/Mana/";
				string sign = !isAdd ? "Battle/Mana/Sign_Minus" : "Battle/Mana/Sign_Plus";
				char[] chs = Mathf.Abs (num).ToString ().ToCharArray ();
				if (this.image__sign != null) {
						this.image__sign.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number (sign);
				}
				// Only the ones slot is set, from the last character of the absolute value; the
				// sign image comes from the Plus or Minus sprite.
				this.image__value_1.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number (sdir + chs [chs.Length - 1]);
				this.play ();
		}

		public void SetShieldNumber (int num)
		{
				init ();
				string sdir = "Battle/ReduceBlood/";
				char[] chs = Mathf.Abs (num).ToString ().ToCharArray ();
				// Same slot filling as SetBloodNumber, always from the ReduceBlood folder and with
				// no sign or combo images.
				for (int i = 0; i < this.arrImage.Length; i++) {
						if (chs.Length > i && this.arrImage [i] != null) {
								this.arrImage [i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number (sdir + chs [i]);
						} else if (this.arrImage [i] != null) {
								Destroy (arrImage [i].gameObject);
						}
				}
				this.play ();
		}
}
