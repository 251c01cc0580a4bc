using UnityEngine;

/// <summary>
/// The allied creature's Monstermove. AIFindEnemy stops chasing once it dies.
/// </summary>
public class FriendlyMonsterMove : Monstermove {
}
