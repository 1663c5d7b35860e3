/*
 * Data record for a skill effect: id, bundle asset name and duration.
 */
using UnityEngine;

public class SkillEffect : Model
{
    public int id;
    public string assetName;
    public float time;
}
