using UnityEngine;

/// <summary>
/// A group of practice targets (TargetManager "Scene/Points/Groups/GroupN"): raises its targets one
/// interval apart, each standing for a life time.
/// </summary>
public class TargetGroup : MonoBehaviour
{
    public void Init(float targetIntervalTime, float targetLifeTime)
    {
        throw new System.NotImplementedException();
    }
}
