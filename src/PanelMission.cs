/*
 * Shows the player's daily, campaign and survival missions as three grids, one visible at a time
 * and chosen by the bottom toggles. DoInit creates one row per mission in each player data list,
 * and from then on UpdateItems only rebinds those rows to the current mission data. UpdateItems
 * runs whenever MissionManager raises onUpdateMission and whenever a toggle changes. Grid layout
 * is always done 0.1 seconds later through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelMission : PanelBasic {

    UILabel labelTitle;
    UIButton buttonAny;

    UIGrid todayMissionGrid;
    UIGrid mapMissionGrid;
    UIGrid endlessMissionGrid;

    //底部
    UIToggle toggleToday;
    UIToggle toggleMap;
    UIToggle toggleEndless;

    List<ItemMission> todayMissionItems = new List<ItemMission>();
    List<ItemMission> mapMissionItems = new List<ItemMission>();
    List<ItemMission> endlessMissionItems = new List<ItemMission>();

    public override void DoInit() {
        labelTitle = GameTools.GetComponent<UILabel>(this.gameObject, "Main/Label_Title");

        todayMissionGrid = GameTools.GetComponent<UIGrid>(this.gameObject, "Main/Items_Today/Items");
        mapMissionGrid = GameTools.GetComponent<UIGrid>(this.gameObject, "Main/Items_Map/Items");
        endlessMissionGrid = GameTools.GetComponent<UIGrid>(this.gameObject, "Main/Items_Endless/Items");

        toggleToday = GameTools.GetComponent<UIToggle>(this.gameObject, "Down/Toggle_Today");
        toggleMap = GameTools.GetComponent<UIToggle>(this.gameObject, "Down/Toggle_Map");
        toggleEndless = GameTools.GetComponent<UIToggle>(this.gameObject, "Down/Toggle_Endless");

        EventDelegate.Add(toggleToday.onChange, OnToggleChange);
        EventDelegate.Add(toggleMap.onChange, OnToggleChange);
        EventDelegate.Add(toggleEndless.onChange, OnToggleChange);

        //创建所有任务
        CreateItems();
        //更新
        UpdateItems();

        //update
        MissionManager.onUpdateMission += UpdateItems;
    }

    public override void DoShow() {
        // Asks MissionManager to refresh, which may raise onUpdateMission, and then schedules a
        // layout pass.
        MissionManager.UpdateMission();

        //排序
        Reposition();
    }

    public override void Back() {
        UIManager.GetInstance().BackMainPanel();
    }

    //创建某一类所有的物体
    void CreateItems() {
        CreateMissionItems(SystemManager.GetPlayerData().todayMissions, todayMissionItems, todayMissionGrid.gameObject);
        CreateMissionItems(SystemManager.GetPlayerData().mapMissions, mapMissionItems, mapMissionGrid.gameObject);
        CreateMissionItems(SystemManager.GetPlayerData().endlessMissions, endlessMissionItems, endlessMissionGrid.gameObject);
    }

    /// <summary>
    /// Rows are created only once during DoInit, so their count is fixed by the mission list
    /// lengths at that moment.
    /// </summary>
    void CreateMissionItems(List<Mission> missions, List<ItemMission> items, GameObject parent) {
        //创建物体
        for (int i = 0; i < missions.Count; ++i) {
            ItemMission itemMission = UIManager.GetInstance().LoadItem("Item_Mission", parent) as ItemMission;
            items.Add(itemMission);
        }
    }

    //更新队列数据
    void UpdateItems() {

        UpdateMissionItems(SystemManager.GetPlayerData().todayMissions, todayMissionItems);
        UpdateMissionItems(SystemManager.GetPlayerData().mapMissions, mapMissionItems);
        UpdateMissionItems(SystemManager.GetPlayerData().endlessMissions, endlessMissionItems);

        Reposition();
    }

    void UpdateMissionItems(List<Mission> missions, List<ItemMission> items) {
        //更新内容
        for (int i = 0; i < items.Count; ++i) {
            items[i].Init(missions[i]);
        }
    }

    void Reposition() {
        // Delays the layout by 0.1 seconds. Invoke finds the method by its name string, so
        // renaming Reposition_Invoke stops it from running.
        Invoke("Reposition_Invoke", 0.1f);
    }

    void Reposition_Invoke() {
        //排序
        todayMissionGrid.Reposition();
        mapMissionGrid.Reposition();
        endlessMissionGrid.Reposition();
    }

    public void OnToggleChange() {
        {
            // Each grid follows its own toggle, so the visible grid is the one whose toggle is on.
            todayMissionGrid.gameObject.SetActive(toggleToday.value);
            mapMissionGrid.gameObject.SetActive(toggleMap.value);
            endlessMissionGrid.gameObject.SetActive(toggleEndless.value);
            if (toggleToday.value) {
                labelTitle.text = "Daily task";
            } else if (toggleMap.value) {
                labelTitle.text = "Campaign task";
            } else if (toggleEndless.value) {
                labelTitle.text = "Survival task";
            }
        }
        // Rebinds the rows, which also schedules a fresh layout for the grid just shown.
        UpdateItems();
    }
}
