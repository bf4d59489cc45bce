/*
 * Drives the menu's online features end to end against a GameServer that the constructor starts
 * and Dispose stops. xUnit builds a new instance of the class for each test, so every test gets
 * its own server and url. Each test opens the game online through Start with a player name, then
 * taps hierarchy paths and reads labels or the static GameConst fields. Upload writes the name
 * onto the shared profile before posting, so one profile can post scores under several names.
 * Tests set GameConst.pkRank or myRank to null to prove that opening a panel reads the values
 * again from the server.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 17-19, menu side, against the game-server stand-in started in-process on a free port; the
// uploads are made the way PanelGameFinish makes them, through Messager.
public class OnlineTests : IDisposable
{
	private const string MAIN = "Panel_Main(Clone)/Buttons_Mode/";
	private const string RANK = "Panel_Rank(Clone)/";
	private const string PK_RANK = "Panel_PK_Rank(Clone)/";
	private const string PK_INFO = "Panel_Loading/Info_PK/";

	private readonly GameServer server;
	private readonly string url;

	public OnlineTests()
	{
		// StartServer returns the server and fills url through the out parameter; Start hands that
		// url to every online session.
		server = GameRun.StartServer(out url);
	}

	public void Dispose()
	{
		server.Stop();
	}

	private PlayerData Start(string name)
	{
		return GameRun.StartOnline(url, name);
	}

	/// <summary>
	/// The name lives on the profile, so each upload is posted under whatever name was set last.
	/// Two frames are run before returning so that later steps see the upload's result.
	/// </summary>
	private static void Upload(PlayerData data, string name, int waves, int kills)
	{
		data.name = name;
		Messager.GetInstance().UploadPoint(waves, kills);
		Engine.RunFrames(2);
	}

	/// <summary>
	/// From the main menu this goes to the PK mode panel and picks 1V1, which opens Panel_PK_Rank,
	/// the panel read through PK_RANK.
	/// </summary>
	private static void OpenPKRank()
	{
		GameRun.Tap(MAIN + "Button_Mode_PK");
		GameRun.Tap("Panel_PK_Mode(Clone)/Buttons/Button_Mode_1V1/Button_Select");
	}

	[Fact]
	public void RegisterRefusesAnEmptyNameAndKeepsAGivenOne()
	{
		// A null name makes the Endless button bring up the register popup instead of the rank
		// list, and an empty input is refused with a fly message.
		PlayerData data = Start(null);
		GameRun.Tap(MAIN + "Button_Mode_Endless");
		GameRun.Tap("Popup_Register(Clone)/Button_OK");
		Assert.Equal(GameConst.TEXT_NAME_INVALID, GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Assert.Null(data.name);
		// The padded " Ann " is stored trimmed: the saved PlayerData.xml holds <name>Ann</name>,
		// and the rank panel opens in place of the popup.
		Engine.Find("Popup_Register(Clone)/Input_Name").GetComponent<UIInput>().value = " Ann ";
		GameRun.Tap("Popup_Register(Clone)/Button_OK");
		Assert.False(GameRun.IsShown("Popup_Register(Clone)"));
		Assert.True(GameRun.IsShown(RANK + "Button_Play"));
		Assert.Contains("<name>Ann</name>", System.IO.File.ReadAllText(Application.persistentDataPath + "/PlayerData.xml"));
		GameRun.Tap(RANK + "Button_Play");
		Assert.Equal("Survival mode", GameRun.Label("Panel_Ready(Clone)/Info/Label_Name"));
		Assert.Equal("x" + GameConst.POWER_ENDLESS_COUNT, GameRun.Label("Panel_Ready(Clone)/Buttons/Button_Play/Label_Power"));
	}

	[Fact]
	public void RankListShowsTheUploadedBestsInOrderWithTheOwnRowMarked()
	{
		PlayerData data = Start("Ann");
		// Ann's 3 waves stay her best even though the later 2-wave upload has more kills, so the
		// list ranks by waves: Bob with 5 is row 01 and Ann with 3 is row 02. The last Upload
		// leaves the profile named Ann, so row 02 is the own row, with the Rank_Line3 background
		// and myRank.rank 2.
		Upload(data, "Ann", 3, 40);
		Upload(data, "Bob", 5, 10);
		Upload(data, "Ann", 2, 90);
		GameRun.Tap(MAIN + "Button_Mode_Endless");
		Assert.Equal("Bob", GameRun.Label(RANK + "Items/01/Label_Name"));
		Assert.Equal("Ann", GameRun.Label(RANK + "Items/02/Label_Name"));
		Assert.Equal("3", GameRun.Label(RANK + "Items/02/Label_Wave"));
		Assert.Equal("Rank_Line3", Engine.Find(RANK + "Items/02/Sprite_BG").GetComponent<UISprite>().spriteName);
		Assert.Equal(2, GameConst.myRank.rank);
	}

	[Fact]
	public void RankRewardsAreAddedOncePerBest()
	{
		PlayerData data = Start("Ann");
		Upload(data, "Ann", 3, 40);
		GameRun.Tap(MAIN + "Button_Mode_Endless");
		// A best of 3 waves pays a reward once. The popup lists 50, gems go from 100 to 150 and
		// grenades reach 3; a second tap finds nothing new and leaves gems at 150.
		GameRun.Tap(RANK + "Button_Reward");
		Assert.Equal("50", GameRun.Label("Popup_RankReward(Clone)/Items/Item_RankReward(Clone)/Label_Count"));
		Assert.Equal(150, SystemManager.GetGemCount());
		Assert.Equal(3, PropManager.GetProp(PropType.Grenade).count);
		GameRun.Tap("Popup_RankReward(Clone)/Button_Any");
		GameRun.Tap(RANK + "Button_Reward");
		Assert.Equal("No rewards", GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Assert.Equal(150, SystemManager.GetGemCount());
	}

	[Fact]
	public void PKRankFromTheServerIsKeptAndShown()
	{
		Start("Ann");
		// With point 2990, win 4 and lost 2, a won fight is posted. pkRank is cleared, so the 3020
		// read afterwards must come from the server, which added 30 and one win. The panel shows
		// Silver with 1480 needed, that is 4500 − 3020, and row 01 marked as the own row.
		GameConst.pkRank = new PKRank { point = 2990, win = 4, lost = 2 };
		Messager.GetInstance().UploadPKResult(true);
		GameConst.pkRank = null;
		OpenPKRank();
		Assert.Equal(3020, GameConst.pkRank.point);
		Assert.Equal("Silver Group", GameRun.Label(PK_RANK + "Info/Label_Group"));
		Assert.Equal("5", GameRun.Label(PK_RANK + "Info/Label_Win"));
		Assert.Equal("1480", GameRun.Label(PK_RANK + "Info/Label_Need"));
		Assert.True(GameRun.IsShown(PK_RANK + "Items/01/Sprite_Selected"));
		Assert.False(GameRun.IsShown(PK_RANK + "Items/00/Sprite_Selected"));
	}

	[Fact]
	public void FightTakesAnotherPlayersSnapshotAsTheOpponent()
	{
		PlayerData data = Start("Ann");
		EquipmentManager.GetMainWeapon().level = 3;
		OpenPKRank();
		// Only Ann is known to the server, so there is no opponent and the scene stays on the main
		// menu.
		GameRun.Tap(PK_RANK + "Button_Fight");
		Assert.Equal("No opponent", GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Assert.Equal(GameConst.SCENE_NAME_MAIN, LoadingManager.GetInstance().GetLevelName());

		// Renamed to Bob with weapon level 0, the profile now finds Ann's record. That record kept
		// weapon level 3, and the loading panel shows both names with Ann in the Copper group.
		data.name = "Bob";
		EquipmentManager.GetMainWeapon().level = 0;
		GameRun.Tap(PK_RANK + "Button_Fight");
		Assert.Equal("Ann", PKManager.GetOpponentPKData().playername);
		Assert.Equal(3, PKManager.GetOpponentPKData().weapon1lv);
		Assert.Equal(GameConst.SCENE_NAME_OTHER, LoadingManager.GetInstance().GetLevelName());
		Assert.Equal("Bob", GameRun.Label(PK_INFO + "Item_PK_Player/Label_Name"));
		Assert.Equal("Ann", GameRun.Label(PK_INFO + "Item_PK_Opponent/Label_Name"));
		Assert.Equal("Copper Group", GameRun.Label(PK_INFO + "Item_PK_Opponent/Label_Group"));
	}

	[Fact]
	public void PKResultUploadChangesTheTotals()
	{
		Start("Ann");
		OpenPKRank();
		// From 0 points, which is Copper, a win adds 20 and a loss takes nothing away, giving
		// point 20, win 1 and lost 1. Going back and reselecting 1V1 after clearing pkRank reads
		// these totals again from the server.
		Messager.GetInstance().UploadPKResult(true);
		Engine.RunFrames(2);
		Messager.GetInstance().UploadPKResult(false);
		Engine.RunFrames(2);
		Assert.Equal(new[] { 20, 1, 1 }, new[] { GameConst.pkRank.point, GameConst.pkRank.win, GameConst.pkRank.lost });
		GameConst.pkRank = null;
		GameRun.Tap("UI Root/Panel_Top/Button_Back");
		GameRun.Tap("Panel_PK_Mode(Clone)/Buttons/Button_Mode_1V1/Button_Select");
		Assert.Equal("20", GameRun.Label(PK_RANK + "Info/Label_Point"));
		Assert.Equal(1, GameConst.pkRank.lost);
	}

	[Fact]
	public void WithTheServerDownThePanelsSaySoAndStayUsable()
	{
		Start("Ann");
		// With the server stopped after the start, each request ends in TEXT_NO_ANSWER. The rank
		// panel still opens its reward button, no reward popup appears, Back still reaches the
		// main menu, and the engine records no exceptions.
		server.Stop();
		GameRun.Tap(MAIN + "Button_Mode_Endless");
		Assert.Equal(Messager.TEXT_NO_ANSWER, GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Engine.RunSeconds(2f);
		GameRun.Tap(RANK + "Button_Reward");
		Assert.Equal(Messager.TEXT_NO_ANSWER, GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Assert.False(GameRun.IsShown("Popup_RankReward(Clone)"));
		GameRun.Tap("UI Root/Panel_Top/Button_Back");
		Assert.True(GameRun.IsShown(MAIN + "Button_Mode_PK"));
		Assert.Empty(Engine.Exceptions);
	}
}
