using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The blast range of a bomb or oil barrel: collects the objects inside it and hands them over when
/// it goes off.
/// </summary>
public class BombChecker : MonoBehaviour
{
    public delegate void OnBombResult(List<GameObject> items);

    public void Init(bool isEnemy, OnBombResult onBombResult)
    {
        throw new System.NotImplementedException();
    }
}
