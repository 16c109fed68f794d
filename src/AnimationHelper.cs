using UnityEngine;

public enum FlipMode
{
    //   0             1
    RightToLeft, LeftToRight
}
/// <summary>
/// The numbers above are the implicit enum values; reordering the members changes them.
/// </summary>
public enum GameState
{
    //     0     1     2     3    4      5    6
    FOOD_1, FOOD_2, FOOD_3, FOOD_4, FOOD_5, FOOD_MAX, FOOD_NONE
}
