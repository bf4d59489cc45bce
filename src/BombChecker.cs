using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The blast range of a bomb or oil barrel: collects the objects inside it and hands them over when
/// it goes off. A player's blast finds enemies and oil barrels, an enemy's the player's body; the
/// barrel it belongs to is not among them.
/// </summary>
public class BombChecker : MonoBehaviour
{
    public delegate void OnBombResult(List<GameObject> items);

    public float Radius = 5f;

    public void Init(bool isEnemy, OnBombResult onBombResult)
    {
        List<GameObject> items = new List<GameObject>();
        foreach (Collider collider in Physics.OverlapSphere(transform.position, Radius))
        {
            GameObject item = collider.gameObject;
            bool isTarget = isEnemy ? item.layer == GameConst.LAYER_PLAYER_BODY
                : item.layer == GameConst.LAYER_ENEMY || item.tag == GameConst.TAG_OILBARREL;
            if (isTarget && item.transform != transform.parent && !items.Contains(item))
            {
                items.Add(item);
            }
        }
        onBombResult(items);
    }
}
