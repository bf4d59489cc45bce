/*
 * Draws one map slot and runs its unlock sequence. DoInit fetches the child widgets, registers
 * OnMapOpen on the lock effect, wires the click and subscribes Show to SystemManager's
 * onUpdateMap. Init, which must follow DoInit because Show uses the fetched widgets, stores the
 * map and callbacks and paints the slot. When a later refresh finds the map newly open, Show shows
 * the box and after one second OpenAnimation plays the lock's Open animation and fires onUnlock.
 * OnMapOpen then hides the lock and the box and fires onSelect. markOpen is the shared flag that
 * keeps this sequence from running twice.
 */
using UnityEngine;

public class ItemMap : ItemBasic
{
	public delegate void OnSelect(Map map, ItemMap item);
	public delegate void OnUnlock(Map map, ItemMap item);

	private const int STAR_COUNT = 3;
	
	/// <summary>
	/// Both arrays are indexed by (int)map.mapType, so they need an entry for every MapType value
	/// in use; a null entry hides the matching badge.
	/// </summary>
	private string[] mapTypeIconName = new string[]{"Sign_Elite", "Sign_Try", "Sign_Sniper",  null,         "Sign_Elite",   null,         null,   null};
	private string[] mapTypeDropName = new string[]{ null,        "Title_Try", "Title_Sniper", null,         "Map_Boss_Title", null,         null,   null};

	public bool isCurrentSeleted;

	private UILabel labelNumber;
	private UISprite spriteIcon;
	private UISprite spriteArrow;
	private GameObject spriteType;
	private UISprite spriteTypeIcon;

	private UISprite spriteTypeDrop;
	private UISprite[] spritesStar;
	private UIButton buttonSelect;
	private MapIconOpen effectLock = null;

	private bool markOpen;
	
	private Map map;
	private bool areaUnlocked;
	private bool isLastOfChapter;
	
	private OnSelect onSelect;
	private OnUnlock onUnlock;

	// 상속
	public override void DoInit()
	{
		labelNumber = GameTools.GetComponent<UILabel>(gameObject, "Label_Number");
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon");
		spriteArrow = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Arrow");
		
		spriteType = GameTools.GetGameObject(gameObject, "Sprite_Type");
		spriteTypeIcon = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Type_Icon");
		spriteTypeDrop = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Type/Sprite_Drop");
		
		spritesStar = new UISprite[STAR_COUNT];
		for( int i = 0; i < spritesStar.Length; ++i )
		{
			spritesStar[i] = GameTools.GetComponent<UISprite>(gameObject, "Stars/Sprite_Star" + i);
		}
		
		effectLock = GameTools.GetComponent<MapIconOpen>(gameObject, "Effect21_Lock");
		// OnMapOpen is handed to the effect as its open callback; it is what ends the unlock
		// sequence that Show starts.
		effectLock.Init(new MapIconOpen.OnMapOpen(OnMapOpen));

		EventDelegate.Add(GetComponent<UIButton>().onClick, new EventDelegate.Callback(OnButtonSelect));
		
		// Show re-runs on every map update; OnDestroy removes it again so a destroyed item is not
		// called.
		SystemManager.GetInstance().onUpdateMap += Show;
	}
	
	// 초기화
	public void Init(Map map, bool areaUnlocked, bool isLastOfChapter, OnSelect onSelect, OnUnlock onUnlock)
	{
		this.map = map;
		this.areaUnlocked = areaUnlocked;
		this.isLastOfChapter = isLastOfChapter;
		this.onSelect = onSelect;
		this.onUnlock = onUnlock;
		
		Init();
		
		Show();
		effectLock.Play("Normal");
	}

	// 초기화
	private void Init()
	{
		// markOpen records the open state at Init, so Show animates only maps that open after this
		// point.
		markOpen = map.isOpen;
		
		// The lock effect stays visible unless the map is open and its area is unlocked.
		effectLock.gameObject.SetActive(!map.isOpen || !areaUnlocked);
	}
	
	// 보여줌
	private void Show()
	{
		// Number
		if (labelNumber != null)
		{
			labelNumber.text = GameConst.mapData[map.index, 0];
		}
		
		// Icon
		spriteIcon.spriteName = "lv_cut_" + map.iconIndex;
		// Locked maps, or maps in a locked area, are tinted gray.
		spriteIcon.color = map.isOpen  && areaUnlocked ? Color.white : Color.gray;
		
		// MapType
		string typeIconName = mapTypeIconName[(int)map.mapType];
		spriteTypeIcon.gameObject.SetActive(typeIconName != null);
		if (typeIconName != null) {
			spriteTypeIcon.spriteName = typeIconName;
		}
		// Type
		string typeDropName = mapTypeDropName[(int)map.mapType];
		spriteType.SetActive(typeDropName != null);
		if (typeDropName != null) {
			spriteTypeDrop.spriteName = typeDropName;
			// Try maps show the drop badge only while TryWeaponManager.IsTry() is true; other
			// types with a drop name always show it.
			spriteTypeDrop.gameObject.SetActive(map.mapType != MapType.Try || TryWeaponManager.IsTry());
		}
		
		// Arrow
		spriteArrow.enabled = !isLastOfChapter;
		
		// Stars
		for( int i = 0; i < spritesStar.Length; ++i )
		{
			// Example: starCount 2 gives stars 0 and 1 golden and star 2 black.
			spritesStar[i].spriteName = i < map.starCount ? "Star_Golden" : "Star_Black";
		}		
		
		// MapOpen
		if (map.isOpen && !markOpen && areaUnlocked)
		{
			markOpen = true;
			// The box stays shown until OnMapOpen calls ShowBox(false) at the end of the open
			// animation.
			UIManager.ShowBox(true);
			
			// Invoke finds OpenAnimation by name, so renaming that method breaks this call without
			// any compile error.
			Invoke("OpenAnimation", 1);
		}
	}
	
	public void OnEnable()
	{
		// On re-enable, hides the lock of a map whose opening was already recorded.
		if (map != null && map.isOpen && markOpen)
		{
			effectLock.gameObject.SetActive(false);
		}	
	}
	
	void OnDestroy()
	{
		SystemManager.GetInstance().onUpdateMap -= Show;
	}
	
	private void OpenAnimation()
	{
		effectLock.Play("Open");
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_OPEN);
		
		if (onUnlock != null)
		{
			onUnlock(map, this);
		}
	}
	
	// 지도 버튼 화살표 해제
	public void UnSetMapIconArrowParent()
	{
		isCurrentSeleted = false;
	}
	
	// 지도 버튼 화살표 설정
	public void SetMapIconArrowParent()
	{
		isCurrentSeleted = true;
		UIManager.GetInstance().SetMapIconArrowParent(gameObject);
	}
	
	// 버튼 누름 - 지도 선택
	private void OnButtonSelect()
	{
		// Stores the selected map type in GameConst before the owner is notified.
		GameConst.mapType = map.mapType;
		
		if (onSelect != null)
		{
			onSelect(map, this);
		}
	}
	
	private void OnSelectSpecialMap(MapType type)
	{
		if (onSelect != null)
		{
			onSelect(map, this);
		}
	}
	
	private void OnButtonLock()
	{
		effectLock.Play("Close");
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_CLOSE);
	}
	
	private void OnMapOpen()
	{
		// Recomputed rather than set to true, so an area that is still locked leaves markOpen
		// false.
		markOpen = map.isOpen && areaUnlocked;
		effectLock.gameObject.SetActive(false);
		
		UIManager.ShowBox(false);
		
		if (onSelect != null)
		{
			onSelect(map, this);
		}
	}
	
	// Get
	public Map GetMap()
	{
		return map;
	}
}
