/*
 * These are the face layer state names that NPCVO plays on each state change and while eating.
 */
using UnityEngine;

//普通的面部表情
public class SpineFaceEmoji
{
    public const string Normal = "head_positive_forward_normal";
    public const string UnHappy = "head_positive_forward_unhappy";
    public const string Anger = "head_positive_forward_angry";
    public const string EatFood = "head_positive_forward_smile";
    public const string HeapLeave = "head_positive_forward_happy";
}
