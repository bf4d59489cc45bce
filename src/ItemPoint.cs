/*
 * Positions an edge-of-screen marker. DoInit caches half the sprite size and half the screen size.
 * SetPosition converts a world point to screen coordinates, clamps it to the screen edge inset by
 * half the sprite, hides the arrow when the point is already inside, and turns the arrow toward
 * the target. SetCenterPosition places the marker above the centre instead and keeps it only while
 * the player has not moved.
 */
using UnityEngine;

public class ItemPoint : ItemBasic
{
	private UISprite spriteBg;
	
	// 타입
	public enum PointType
	{
		Enemy = 0,
		Grenade,
		RPG
	};
	
	private Vector3 point;
	
	private float posX;
	private float posY;
	
	private float offX;
	private float offY;
	
	private float limitX;
	private float limitY;
	
	private bool isShow = false;

	private Vector3 markPosition;

	private bool isDestroy = false;

	// 상속
	public override void DoInit()
	{
		spriteBg = GameTools.GetComponent<UISprite>(gameObject, "SpriteBg");
		// width and height are halved as integers before the result is stored, so a width of 75
		// gives 37.
		offX = spriteBg.width / 2;
		offY = spriteBg.height / 2;
		
		limitX = UIManager.GetScreenWidth()/2f;
		limitY = UIManager.GetScreenHeight()/2f;
	}
	
	public void SetCenterPosition(PointType type, Vector3 playerPosition)
	{
		SetSpriteName(type);
		
		markPosition = playerPosition;
		
		// A quarter of the half-height, so one eighth of the screen height above the centre.
		transform.localPosition = new Vector3(0, limitY/4, 0);
		
		if (PlayerManager.GetInstance().GetPosition() != markPosition)
		{
			isDestroy = false;
			
			// If the player has moved from the given position the marker is destroyed and IsShow
			// returns false.
			Destroy(gameObject);
		}
		else
		{
			isDestroy = true;
		}
	}
	
	public bool IsShow()
	{
		return isDestroy;
	}
	
	// 상대 위치 셋팅
	public void SetPosition(Vector3 worldPoint)
	{
		SetSpriteName(PointType.Enemy);
		
		point = PlayerManager.GetInstance().GetCameraController().World2ScreenPoint(worldPoint);
		
		// Example: with limitX 640 and offX 20, a point at x 700 clamps to 620, and x -700 clamps
		// to -620.
		if (point.x >= limitX - offX)
		{
			posX = limitX - offX;		
		}
		else if (point.x <= -limitX + offX)
		{
			posX = -limitX + offX;
		}
		else
		{
			posX = point.x;
		}
		
		if (point.y >= limitY - offY)
		{
			posY = limitY - offY;
		}
		else if (point.y <= -limitY + offY)
		{
			posY = -limitY + offY;
		}
		else
		{
			posY = point.y;
		}
		
		// True only when the point lies strictly inside the inset bounds; the arrow is then hidden
		// because the target is on screen.
		isShow = point.x < (limitX - offX) && point.x > -(limitX - offX) && point.y < (limitY - offY) && point.y > -(limitY - offY);
		spriteBg.gameObject.SetActive(!isShow);
		
	    spriteBg.transform.localPosition = new Vector3(posX, posY, 0);
		// Turns the sprite's up axis toward the clamped offset from the centre, so the arrow faces
		// the target.
		spriteBg.transform.localRotation = Quaternion.FromToRotation(Vector3.up, spriteBg.transform.localPosition);
	}
	
	// 스프라이트 이름 셋팅
	private void SetSpriteName(PointType type)
	{
		switch (type)
		{
		case PointType.Enemy:
			spriteBg.spriteName = "Arrow1";
			break;
		case PointType.Grenade:
			spriteBg.spriteName = "Point_Grenade";
			break;
		case PointType.RPG:
			spriteBg.spriteName = "Point_RPG";
			break;
		}
			
		spriteBg.MakePixelPerfect();
		// The scale is set after MakePixelPerfect, which resets the sprite to its native size.
		spriteBg.transform.localScale = new Vector3(0.7f, 0.7f, 1);
	}
}
