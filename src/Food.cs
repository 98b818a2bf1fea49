/*
 * Shows one food slot's picture and count and spends one unit when the food is eaten. EatFood acts
 * only after setNUm has stored a kind and a positive count. The experience table loaded in Start
 * is indexed by the same zero-based kind indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class Food:MonoBehaviour
{
    public UISprite sprites;
    public UILabel label;

    public int current_big_kind;
    public int current_smail_kind;
    public int num1; 

    public string current_sprite_name = string.Empty;

    private List<List<float>> food_exp = new List<List<float>>();
    
    private void Start()
    {
       food_exp = GameSaveManager.GetFoodAddExp();
    }

    #region Public Methods

    public void setNUm(int big_kind , int small_kind, int num)
    {
        current_big_kind = big_kind;
        current_smail_kind = small_kind;
        num1 = num;
        label.text = num.ToString();
        // Indices are zero-based but sprite names count from one, so big 0 and small 1 give
        // "food_1_2".
        sprites.spriteName = "food_"+ (big_kind + 1) + "_" + (small_kind + 1);
        current_sprite_name = sprites.spriteName;
        sprites.width = sprites.atlas.GetSprite(sprites.spriteName).width;
        sprites.height = sprites.atlas.GetSprite(sprites.spriteName).height;
    }

    public void EatFood()
    {
        // A big kind of -1 marks a slot with no food; a count of 0 has none left.
        if (current_big_kind == -1 || num1 <= 0)
            return;

        num1--;
        if (num1 < 0) num1 = 0;

        // The key uses the same "big_small" form that PanelSceneKitchen parses before the '+' of
        // each saved entry.
        GameSaveManager.AddCurrentFood(current_big_kind + "_" + current_smail_kind, -1);
        // The gain is the table value times 100, so 0.5 becomes 50.
        PetStatusController.GetSingleton().ChangeCurrentPetDataEat(food_exp[current_big_kind][current_smail_kind] *100);
    }

    #endregion
}
