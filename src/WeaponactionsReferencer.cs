using UnityEngine;

/// <summary>
/// Weapon action definitions. Nothing of it is read here: the character creation only fetches it.
/// </summary>
public class WeaponactionsReferencer : MonoBehaviour {
}
