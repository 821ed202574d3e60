/*
 * Shows a shield as two rows of digit images, the current value and the maximum, under a localized
 * caption, then floats and pulses the whole object. init finds seven slots per row under
 * Shield_num and sets the caption text. SetShieldNumber fills each row from the left with sprites
 * from the Shield folder and destroys the slots it does not need. The move and scale tweens then
 * start on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tool_ShieldNumber : MonoBehaviour {

    private Image image__value_1000000;
    private Image image__value_100000;
    private Image image__value_10000;
    private Image image__value_1000;
    private Image image__value_100;
    private Image image__value_10;
    private Image image__value_1;
    /// <summary>
    /// The current-value slots, ordered from the 1000000 image down to the 1 image and filled from
    /// index 0.
    /// </summary>
    private Image[] arrImage;
    
  


    private Image image__max_value_1000000;
    private Image image__max_value_100000;
    private Image image__max_value_10000;
    private Image image__max_value_1000;
    private Image image__max_value_100;
    private Image image__max_value_10;
    private Image image__max_value_1;
    /// <summary>
    /// The maximum-value slots, in the same order and filled the same way as arrImage.
    /// </summary>
    private Image[] arrMaxImage;

    private Text text__shield;

    private bool isInit = false;

    void Start()
    {
        this.init();
    }

    /// <summary>
    /// Returns null for a missing child, so each slot is null-checked before use.
    /// </summary>
    private Image get_image(string name)
    {
        Image image = null;
        Transform trans = this.transform.Find(name);
        if(trans != null)
        {
            image = trans.GetComponent<Image>();
        }
        return image;
    }

    private void init()
    {
        // isInit is never set in init, so each SetShieldNumber call runs all the lookups and the
        // caption load again.
        if(this.isInit == true)
        {
            return;
        }

        this.image__value_1000000 = get_image("Shield_num/image__value_1000000");
        this.image__value_100000 = get_image("Shield_num/image__value_100000");
        this.image__value_10000 = get_image("Shield_num/image__value_10000");
        this.image__value_1000 = get_image("Shield_num/image__value_1000");
        this.image__value_100 = get_image("Shield_num/image__value_100");
        this.image__value_10 = get_image("Shield_num/image__value_10");
        this.image__value_1 = get_image("Shield_num/image__value_1"); 

        #region NullCheck
        this.arrImage = new Image[]
        {
            this.image__value_1000000,
            this.image__value_100000,
            this.image__value_10000,
            this.image__value_1000,
            this.image__value_100,
            this.image__value_10,
            this.image__value_1
        };

        // Unlike the digit slots, text__shield must exist, since its Text is used with no null
        // check.
        this.text__shield = this.transform.Find("text__shield").GetComponent<Text>();
        this.text__shield.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("BuffWord1033");

        this.image__max_value_1000000 = get_image("Shield_num/image__maxvalue_1000000");
        this.image__max_value_100000 = get_image("Shield_num/image__maxvalue_100000");
        this.image__max_value_10000 = get_image("Shield_num/image__maxvalue_10000");
        this.image__max_value_1000 = get_image("Shield_num/image__maxvalue_1000");
        this.image__max_value_100 = get_image("Shield_num/image__maxvalue_100");
        this.image__max_value_10 = get_image("Shield_num/image__maxvalue_10");
        this.image__max_value_1 = get_image("Shield_num/image__maxvalue_1"); 
        this.arrMaxImage = new Image[]
        {
            this.image__max_value_1000000,
            this.image__max_value_100000,
            this.image__max_value_10000,
            this.image__max_value_1000,
            this.image__max_value_100,
            this.image__max_value_10,
            this.image__max_value_1
        };
        #endregion

    }

    private void play()
    {
        // localPosition is read on the next frame, when the 50 unit rise starts. Scaling always
        // runs here, with no opt-out flag.
        DelayHelper.NextFrameDo(delegate() {
            Vector3 pos = this.transform.localPosition;
            Vector3 newpos = new Vector3(pos.x, pos.y + 50, pos.z);
            TweenHelper.MoveTo(this.gameObject, newpos, 0.8f, true, 0.0f);
            // Grow to 1.5 over 0.4, then a second 0.4 scale back to 1. It is given 0.4 where the
            // first is given 0, which places it after the first.
            TweenHelper.ScaleTo(this.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 0.4f, 0f);
            TweenHelper.ScaleTo(this.gameObject, Vector3.one, 0.4f, 0.4f);

        });
        
    }


    public void SetShieldNumber(int num, int maxNum)
    {
          this.init();
         string sdir = "Battle/Shield/";
          // Both rows show absolute values, so a negative num shows only its digits.
          char[] chs = Mathf.Abs(num).ToString().ToCharArray();
          // For num 40, slots 0 and 1 get '4' and '0' and slots 2 to 6 are destroyed.
          for (int i = 0; i < this.arrImage.Length; i++)
          {
              if (chs.Length > i && this.arrImage[i] != null)
              {
                  this.arrImage[i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number(sdir + chs[i]);
              }
              else if (this.arrImage[i] != null)
              {
                    Destroy(arrImage[i].gameObject);
              }
          }

          char[] chs1 = Mathf.Abs(maxNum).ToString().ToCharArray();
          // For maxNum 120, slots 0 to 2 get '1','2','0' and the other four are destroyed. The
          // destroyed slots are gone for any later call.
          for (int i = 0; i < this.arrMaxImage.Length; i++)
          {
              if (chs1.Length > i && this.arrMaxImage[i] != null)
              {
                  this.arrMaxImage[i].sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number(sdir + chs1[i]);
              }
              else if (this.arrMaxImage[i] != null)
              {
                  Destroy(arrMaxImage[i].gameObject);
              }
          }


         this.play();
    }
}
