/*
 * Handles a click on the reward chest model. It shows the "Database_01" child effect, plays the
 * "Open" animation, and after 1.2 seconds sends CS_SHINTOWER_AWARD. The hassend flag lets each
 * chest instance send the request only once, however often it is clicked.
 */
using DataSupport;
using UnityEngine;

public class UI_Trial_Boxer : MonoBehaviour
{
    private bool hassend;

    private void OnMouseDown()
    {
        GameObject boxOpenParticle = transform.Find("Database_01").gameObject;
        if (boxOpenParticle != null)
        {
            boxOpenParticle.SetActive(true);
        }
        GetComponent<Animator>().Play("Open");
        DelayHelper.DelayDo(1.2f, () =>
        {
            if (!this.hassend)
            {
                Session.Send(MsgCode.CS_SHINTOWER_AWARD);
                this.hassend = true;
            }
        });
    }
}
