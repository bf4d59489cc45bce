/*
 * A selectable experience-card entry. DoInit caches the selection mark and name label and wires
 * the button click to OnButtonSelect. Init binds an ExpCard and shows its name and selection
 * state, and each click stores EquipmentManager's verdict on the card.
 */
using UnityEngine;

public class ItemExpCard : ItemBasic {
	private const string SELECTED = "Selected";
	private const string NAME = "Label_Text";

	private UISprite spriteSelected;
	private UIButton buttonSelect;

	private UILabel labelName;

	private ExpCard expCard;

	public override void DoInit () {
		spriteSelected = GameTools.GetComponent<UISprite>(gameObject, SELECTED);
		labelName = GameTools.GetComponent<UILabel> (gameObject, NAME);
		buttonSelect = GetComponent<UIButton> ();
		EventDelegate.Add (buttonSelect.onClick, OnButtonSelect);
	}

	public void Init(ExpCard expCard){
		this.expCard = expCard;
		// expCard.type is used as an index into GameConst.expCardName, so it must be within that
		// array's range.
		labelName.text = GameConst.expCardName [expCard.type];
		Show ();
	}

	private void Show(){
		spriteSelected.gameObject.SetActive (expCard.isSelect);
	}

	private void OnButtonSelect(){
		// isSelect takes whatever IsAcceptSelection returns, and Show then mirrors it on the mark.
		expCard.isSelect = EquipmentManager.IsAcceptSelection (expCard);
		Show ();
		// Only while the guide is at step 33 does a click also complete that guide step.
		if (GuideManager.GetStep() == 33) {
			GuideManager.StepDone (0f);
		}
	}
}
