using UnityEngine;

/// <summary>
/// Skill definitions. Nothing of it is read here: the world screen only hands it to the log view.
/// </summary>
public class SkillReferencer : MonoBehaviour {
}
