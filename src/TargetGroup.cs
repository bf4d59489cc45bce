using UnityEngine;

/// <summary>
/// A group of practice targets (TargetManager "Scene/Points/Groups/GroupN"): raises its targets one
/// interval apart, each standing for a life time, at its points Point0, Point1 and so on (numbered
/// without gaps). A target shot down counts as a kill and scores.
/// </summary>
public class TargetGroup : MonoBehaviour
{
    private const string POINT = "Point";

    private float targetLifeTime;
    private int targetIndex;

    public void Init(float targetIntervalTime, float targetLifeTime)
    {
        this.targetLifeTime = targetLifeTime;
        targetIndex = 0;
        for (int i = 0; transform.FindChild(POINT + i) != null; i++)
        {
            Invoke("StandUp_Invoke", i * targetIntervalTime);
        }
    }

    private void StandUp_Invoke()
    {
        GameObject target = GameTools.Create(TargetManager.GetTargetPrefab(), GameTools.GetGameObject(gameObject, POINT + targetIndex++));
        Destroy(target, targetLifeTime);
    }

    public void ShotDown(GameObject target, bool isHead)
    {
        StatisticsManager.AddEnemyCount();
        StatisticsManager.AddCoin(0, isHead);
        Destroy(target);
    }
}
