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
/// <summary>
/// Clip indices for SoundManager; each value is the number the name carries.
/// </summary>
public enum SE
{
    SE04_GlassQigai = 4, SE08_FISH_SHARK = 8, SE11_StrongDashFX = 11, SE12_Get = 12, SE15_NonCH = 15,
    SE16_NonH_Limit = 16, SE18_voice2 = 18, SE19_voice3 = 19, SE20_voice4 = 20, SE21_voice5 = 21,
    SE25_Cancel = 25, SE26_Error = 26, SE28_SlotStock = 28, SE29_Coin = 29
}
public enum BGM
{
    BGM04_LIMIT_SHARK = 4
}
