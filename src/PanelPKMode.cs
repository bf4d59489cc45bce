/*
 * Lets the player pick a PK mode from three buttons. Only the 1V1 button leads anywhere, by
 * opening the rank panel; the 2V2 and 4V4 buttons only write a log line. Entering this panel also
 * reports a first-entry event through UmengManager.
 */
using UnityEngine;

public class PanelPKMode : PanelBasic {

    const string BUTTON_MODE_1V1 = "Buttons/Button_Mode_1V1/Button_Select";
    const string BUTTON_MODE_2V2 = "Buttons/Button_Mode_2V2/Button_Select";
    const string BUTTON_MODE_4V4 = "Buttons/Button_Mode_4V4/Button_Select";

    public override void DoInit() {
        GameTools.SetButton(this.gameObject, BUTTON_MODE_1V1, OnButtonMode1V1);
        GameTools.SetButton(this.gameObject, BUTTON_MODE_2V2, OnButtonMode2V2);
        GameTools.SetButton(this.gameObject, BUTTON_MODE_4V4, OnButtonMode4V4);

        // Sent during DoInit, so the report goes out when the panel is set up.
        UmengManager.FirstEvent(FirstEventType.EnterPK.ToString());
    }

    public override void DoShow() {

    }

    public override void Back() {
        UIManager.GetInstance().BackMainPanel();
    }

    /// <summary>
    /// 1V1模式
    /// </summary>
    void OnButtonMode1V1() {
        UIManager.GetInstance().ShowPanel("Panel_PK_Rank");
    }

    /// <summary>
    /// 2V2模式
    /// </summary>
    void OnButtonMode2V2() {
        Debug.Log("On Button 2V2");
    }

    /// <summary>
    /// 4V4模式
    /// </summary>
    void OnButtonMode4V4() {
        Debug.Log("On Button 4V4");
    }
}
