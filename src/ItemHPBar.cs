/*
 * A floating name and HP bar that appears briefly when shown and hides itself half a second later
 * unless shown again. Init sizes the sprites from a pixel size and stores the maximum HP. SetHP
 * snaps the front sprite to the new ratio, while Update slides the middle sprite down from the old
 * value over half a second. SetPosition and Update act only while the bar is shown.
 */
using UnityEngine;

public class ItemHPBar : ItemBasic {

	private Transform hpBar;
	private UISprite spriteBg;
	private UISprite spriteMg;
	private UISprite spriteFg;
	private UISprite spriteMissionIcon;
	private UISprite spriteJob;

	private UILabel labelName;
	private UISprite spriteNameBg;

	private bool isShowMissionIcon;
	private bool isShowHP;
	private float HP;
	private Vector3 point;

	private float width;

	private float currentHp;

	private float animHp;
	private float animHpStart;
	private float animStartTime;

	public override void DoInit () {
		hpBar = transform.FindChild ("Slider_HPBar");
		spriteBg = transform.FindChild ("Slider_HPBar/Sprite_Bg").GetComponent<UISprite> ();
		spriteMg = transform.FindChild ("Slider_HPBar/Sprite_Mg").GetComponent<UISprite> ();
		spriteFg = transform.FindChild ("Slider_HPBar/Sprite_Fg").GetComponent<UISprite> ();
		spriteMissionIcon = transform.FindChild ("Sprite_MissionIcon").GetComponent<UISprite> ();
		spriteJob = transform.FindChild ("Sprite_JobIcon").GetComponent<UISprite> ();

		labelName = transform.FindChild ("Label_Name").GetComponent<UILabel> ();
		spriteNameBg = transform.FindChild ("Label_Name/Sprite_BG").GetComponent<UISprite> ();
	}

	public void Init(string name, float HP, int enemyType, Vector2 size, bool isShowMissionIcon = false){
		this.HP = HP;
		this.isShowMissionIcon = isShowMissionIcon;
		labelName.text = name;

		// Offsetting by half the width makes a bar of width 100 start at -50.
		hpBar.localPosition = new Vector3 (-size.x / 2f, 0, 0);
		// The background is one pixel larger than the bars in each dimension, and the name
		// background below is 21 pixels wider.
		spriteBg.width = GameTools.Float2Int (size.x + 1f);
		spriteBg.height = GameTools.Float2Int (size.y + 1f);
		spriteMg.width = GameTools.Float2Int (size.x);
		spriteMg.height = GameTools.Float2Int (size.y);
		spriteFg.width = GameTools.Float2Int (size.x);
		spriteFg.height = GameTools.Float2Int (size.y);
		spriteNameBg.width = GameTools.Float2Int (size.x + 21f);

		spriteJob.spriteName = SystemManager.GetJobIconName (enemyType);

		width = size.x;

		currentHp = HP;

		// Init always ends with the bar hidden, because currentHp was just set to the full HP.
		HideHP ();
	}

	public void SetPosition(Vector3 worldPoint){
		if (isShowHP) {
			// Only x and y of the screen point are used; z is forced to 0.
			point = PlayerManager.GetInstance().GetCameraController ().World2ScreenPoint (worldPoint);
			transform.localPosition = new Vector3(point.x, point.y, 0);
		}
	}

	public void SetHP(float hp){
		animStartTime = Time.time;
		// A call made mid-animation restarts the slide from the previous target, not from the
		// currently drawn width.
		animHp = currentHp;
		animHpStart = currentHp;
		currentHp = hp;
		// With width 100, HP 200 and hp 50, the front width becomes 25.
		spriteFg.width = GameTools.Float2Int (width * currentHp / HP);
	}

	public void ShowHP(){
		if (currentHp > 0) {
			isShowHP = true;

			// Enemies flagged for the mission icon show only that icon, not the bar, name or job
			// icon.
			if(isShowMissionIcon){
				spriteMissionIcon.gameObject.SetActive (true);
			}else{
				hpBar.gameObject.SetActive (true);
				labelName.gameObject.SetActive (true);
				spriteMissionIcon.gameObject.SetActive(false);
				spriteJob.gameObject.SetActive(true);
			}
			
			// Cancelling first restarts the 0.5 s timer, so repeated hits keep the bar visible.
			CancelInvoke ("HideHP");
			Invoke ("HideHP", 0.5f);
		}
	}

	private void HideHP(){
		// At zero HP nothing is hidden, so a bar visible when HP reaches zero stays visible and
		// keeps updating.
		if (currentHp > 0) {
			isShowHP = false;
			hpBar.gameObject.SetActive (false);
			spriteMissionIcon.gameObject.SetActive(false);
			labelName.gameObject.SetActive(false);
			spriteJob.gameObject.SetActive(false);
		}
	}

	public void Update(){
		if (isShowHP) {
			// The factor (elapsed × 2) reaches 1 after 0.5 s, and Mathf.Lerp clamps it, so animHp
			// then rests at currentHp.
			animHp = Mathf.Lerp (animHpStart, currentHp, (Time.time - animStartTime) * 2f);
			spriteMg.width = GameTools.Float2Int (width * animHp / HP);
		}
	}
}
