/*
 * Runs the kitchen food carousel and the feeding sequence. ChangeFoodData reloads the saved food
 * list, where each entry has the form "big_small+count". It fills three Food slots with the
 * previous, current and next entries around current_tag, and slides a slot's sprite in on a left
 * or right step when that slot's food changes. ButtonEatFood spends a unit, applies special
 * effects and flies a copy of the sprite, and MoveEnd shows the food object and makes the pet eat.
 * CheckWaitPetEat then hides the food, refreshes the carousel and unlocks eating; the static Show
 * and Hide use the instance set in Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections;
using System.Collections.Generic;

public class PanelSceneKitchen : MonoBehaviour
{
    public GameObject _game_obj;
    public static bool is_on;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject nofoodpanel;

    public GameObject panel_food;
    /// <summary>
    /// Index into food_value of the entry shown in the middle slot.
    /// </summary>
    private int current_tag; 

    public Sprite[] sprite;
    public UISprite ui_sprite;

    /// <summary>
    /// Set while a feeding sequence runs; it blocks further eating until CheckWaitPetEat clears it.
    /// </summary>
    private bool is_eat_food;
    public ParticleSystem _effect_replayallstate;
    public ParticleSystem _effect_tohanguary;

    public GameObject sprite_end;
    public GameObject snap_Food;
    public GameObject obj_food;

    /// <summary>
    /// Raised by MoveEnd and consumed by CheckPetEat, so the pet starts eating once per arrival.
    /// </summary>
    private bool food_is_movedown = false;

    private List<string> food_value = new List<string>();

    /// <summary>
    /// Sprite names last shown in each slot; a slot animates only when its new sprite differs from
    /// this.
    /// </summary>
    private string food_1_name = string.Empty;
    private string food_2_name = string.Empty;
    private string food_3_name = string.Empty;

    /// <summary>
    /// Scratch vector reused to build tween endpoints.
    /// </summary>
    private Vector3 snap_position=Vector3.zero;

    public UIToggle toggle_panel;
    private bool panel_food_visible = false;

    public static PanelSceneKitchen instance = null;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Filled once with no slide before the panel is hidden; opening the panel refreshes it
        // again.
        ChangeFoodData(0);
        panel_food.SetActive(false);
        StartCoroutine(WaitToShow());
    }

    IEnumerator WaitToShow()
    {
        yield return new WaitForSeconds(0.5f);
        Show();
    }

    #region Public Function

    public static void Show()
    {
        instance._Show();
    }

    public void _Show()
    {
        if (_game_obj != null)
        {
            _game_obj.SetActive(true);
            ChangePanel();
            is_on = true;
        }
    }

    public void IsChangedValue()
    {
        // Refreshes only while the food panel is open, so a hidden carousel is not rebuilt.
        if (panel_food_visible)
        {
            ChangeFoodData(0);
        }
    }

    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        if (_game_obj != null)
        {
            _game_obj.SetActive(false);
            is_on = false;
        }
    }

    public void ButtonLeft()
    {
        AudioManager.PlayButtonClick();
        // Wraps using the count from the last refresh; ChangeFoodData then reloads the list and
        // clamps the index if the list shrank. With 4 items, index 0 goes to 3.
        current_tag--; 

        if (current_tag < 0)
        {
            current_tag = food_value.Count - 1; 
        }
        // Argument 1 marks a left step, 2 a right step and 0 no slide.
        ChangeFoodData(1);
    }

    public void ButtonRight()
    {
        AudioManager.PlayButtonClick();
        current_tag++;
        if (current_tag > (food_value.Count - 1))
        {
            current_tag = 0;
        }
        ChangeFoodData(2);
    }

    private void ChangeFoodData(int num)
    {
        // Reloads on every call, so counts changed elsewhere, such as by eating, appear here.
        food_value = GameSaveManager.GetCurrentFood();

        // Clamps the index into range. With an empty list it goes to -1 and then to 0, and all
        // three slots are hidden, so no entry is read.
        if (current_tag >= food_value.Count)
        {
            current_tag = food_value.Count - 1;
        }

        if (current_tag < 0)
        {
            current_tag = 0;
        } 

        string[] food_parts = null;
        string[] kind_parts = null;
        if (food_value.Count >= 1)
        {
            panel1.SetActive(true);
            panel2.SetActive(true);
            panel3.SetActive(true);
            nofoodpanel.SetActive(false);
        }
        else
        {
            panel1.SetActive(false);
            panel2.SetActive(false);
            panel3.SetActive(false);
            nofoodpanel.SetActive(true);
        }
        // The middle slot shows food_value[current_tag]; for example "0_1+3" gives big 0, small 1
        // and count 3.
        if (panel2.activeSelf)
        {
            Food f2 = panel2.GetComponent<Food>();
            food_parts = food_value[current_tag].Split('+');
            kind_parts = food_parts[0].Split('_');

            f2.setNUm( int.Parse(kind_parts[0]) , int.Parse(kind_parts[1]) , int.Parse(food_parts[1]));
            if (!food_2_name.Contains(f2.current_sprite_name))
            {
                // Animates only if this slot's sprite changed; with num 0 nothing slides.
                if (num == 1) TweenMovePosition(f2.sprites, panel1.transform.localPosition, panel2.transform.localPosition);
                else if (num == 2) TweenMovePosition(f2.sprites, panel3.transform.localPosition, panel2.transform.localPosition);
            }
            food_2_name = f2.current_sprite_name;
        }

        if (panel1.activeSelf)
        {
            Food f1 = panel1.GetComponent<Food>();

            // The previous slot wraps only with three or more items. With two items at index 0 it
            // stays -1 and the slot's sprite and label are hidden, so no entry shows twice.
            int prev_tag = current_tag - 1;
            if (food_value.Count >= 3 && prev_tag < 0 )
            {
                prev_tag = food_value.Count - 1; 
            }

            if (prev_tag >= 0)
            {
                food_parts = food_value[prev_tag].Split('+');
                kind_parts = food_parts[0].Split('_');

                f1.setNUm(int.Parse(kind_parts[0]), int.Parse(kind_parts[1]), int.Parse(food_parts[1]));
                f1.sprites.gameObject.SetActive(true);
                f1.label.transform.parent.gameObject.SetActive(true);
                if (!food_1_name.Contains(f1.current_sprite_name))
                {
                    if (num == 1) TweenMovePosition(f1.sprites, panel1.transform.localPosition, panel1.transform.localPosition);
                    else if (num == 2) TweenMovePosition(f1.sprites, panel2.transform.localPosition - panel1.transform.localPosition, panel1.transform.localPosition);
                }
                food_1_name = f1.current_sprite_name;
            }
            else
            {
                f1.sprites.gameObject.SetActive(false);
                f1.label.transform.parent.gameObject.SetActive(false);
            }
        }

        if (panel3.activeSelf)
        {
            Food f3 = panel3.GetComponent<Food>();
            // The next slot mirrors the previous one: with 3 items at index 2 it wraps to 0, and
            // with 2 items at index 1 it becomes 2 and the slot is hidden.
            int next_tag = current_tag + 1;

            if (food_value.Count >= 3 && next_tag >= food_value.Count)
            {
                next_tag = 0;
            }

            if (next_tag <= (food_value.Count - 1))
            {
                food_parts = food_value[next_tag].Split('+');
                kind_parts = food_parts[0].Split('_');
                
                f3.setNUm(int.Parse(kind_parts[0]), int.Parse(kind_parts[1]), int.Parse(food_parts[1]));
                f3.sprites.gameObject.SetActive(true);
                f3.label.transform.parent.gameObject.SetActive(true);
                if (!food_3_name.Contains(f3.current_sprite_name))
                {
                    if (num == 1) TweenMovePosition(f3.sprites, panel2.transform.localPosition - panel3.transform.localPosition, panel3.transform.localPosition);
                    else if (num == 2) TweenMovePosition(f3.sprites, panel3.transform.localPosition, panel3.transform.localPosition);
                }
                food_3_name = f3.current_sprite_name;
            }
            else
            {
                f3.sprites.gameObject.SetActive(false);
                f3.label.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only from_pos.x is used: the sprite slides from there to x 0, at y 40 for food_1_1 and food_1_2
    /// and y 25 for others. The to argument is ignored.
    /// </summary>
    private void TweenMovePosition(UISprite sprite , Vector3 from_pos , Vector3 to)
    {
        // The sprite must carry a TweenPosition, which is enabled and restarted from the beginning
        // for each slide.
        TweenPosition tweenPosition = sprite.GetComponent<TweenPosition>();
        tweenPosition.enabled = true;

        if (sprite.spriteName == "food_1_1" || sprite.spriteName == "food_1_2")
        {
            snap_position.Set(from_pos.x, 160 - 120, from_pos.z);
            tweenPosition.from = snap_position;
            snap_position.Set(0, 160 - 120, 0);
            tweenPosition.to = snap_position;
        }
        else
        {
            snap_position.Set(from_pos.x, 160 - 135, from_pos.z);
            tweenPosition.from = snap_position;
            snap_position.Set(0, 160 - 135, 0);
            tweenPosition.to = snap_position;
        }
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    public void ButtonEatFood(GameObject obj)
    {
        if (is_eat_food) return;

        AudioManager.PlayButtonClick();
        UIpanelAlerm.instance.SetEatIsHide(true);

        // There is nothing to eat when the last refresh found no food.
        if (food_value.Count <= 0)
        {
            return;
        }

        Food f1 = obj.GetComponent<Food>();
        // The tapped slot must show a sprite and have units left, so hidden side slots and empty
        // counts are ignored.
        if (f1.sprites.gameObject.activeSelf && f1.num1 > 0)
        {
            is_eat_food = true;
            // EatFood lowers the slot's count but does not update its label, so the slot keeps
            // showing the old count until CheckWaitPetEat reloads the list.
            f1.EatFood();
            
            DealWithSpecialFood(f1.sprites.spriteName);
            CreateFoodSprites(f1);
        }
    }

    private void DealWithSpecialFood(string foodname)
    {
        // food_1_1 also lowers the eat value by 100 after EatFood's gain, and food_1_2 raises the
        // default, eat, sleep and happy values by 100 each. Both play the same effect when it is
        // set.
        if (foodname.Contains("food_1_1"))
        {
            PetStatusController.GetSingleton().ChangeCurrentPetDataEat(-100);
            if(_effect_tohanguary != null)
            {
                _effect_tohanguary.gameObject.SetActive(true);
                _effect_tohanguary.Play();
            }
        }
        else if (foodname.Contains("food_1_2"))
        {
            PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(100);
            PetStatusController.GetSingleton().ChangeCurrentPetDataEat(100);
            PetStatusController.GetSingleton().ChangeCurrentPetDataSleep(100);
            PetStatusController.GetSingleton().ChangeCurrentPetDataHappy(100);
            if (_effect_tohanguary != null)
            {
                _effect_tohanguary.gameObject.SetActive(true);
                _effect_tohanguary.Play();
            }
        }
    }

    private void CreateFoodSprites(Food f_pan)
    {
        if (snap_Food != null)
        {
            snap_Food.SetActive(true);
            snap_Food.GetComponent<UISprite>().spriteName = f_pan.sprites.spriteName;
            snap_Food.GetComponent<UISprite>().width = snap_Food.GetComponent<UISprite>().atlas.GetSprite(f_pan.sprites.spriteName).width;
            snap_Food.GetComponent<UISprite>().height = snap_Food.GetComponent<UISprite>().atlas.GetSprite(f_pan.sprites.spriteName).height;

            TweenPosition tp = snap_Food.GetComponent<TweenPosition>();
            tp.enabled = true;
            // The copy starts 175 units above the tapped slot and ends at sprite_end's local
            // position. The same start vector also sets its world position before the tween plays.
            snap_position.Set(f_pan.transform.localPosition.x, f_pan.transform.localPosition.y + 175, f_pan.transform.localPosition.z);
            tp.from = snap_position;
            snap_Food.transform.position = snap_position;
            snap_position.Set(sprite_end.transform.localPosition.x, sprite_end.transform.localPosition.y, sprite_end.transform.localPosition.z);
            tp.to = snap_position;
            tp.ResetToBeginning();
            tp.PlayForward();
        }
    }

    public void MoveEnd()
    {
        // The flag is raised here and cleared by CheckPetEat in the same call, so a further
        // CheckPetEat does nothing until MoveEnd runs again.
        food_is_movedown = true;

        snap_Food.SetActive(false);
        obj_food.SetActive(true);
        // The texture is loaded from Resources under the sprite name, such as "food_1_2", and put
        // on the first material of obj_food.
        Texture2D texture = (Texture2D)Resources.Load(snap_Food.GetComponent<UISprite>().spriteName);
        obj_food.GetComponent<MeshRenderer>().materials[0].mainTexture = texture;

        CheckPetEat();
    }

    public void CheckPetEat()
    {
        if (food_is_movedown)
        {
            food_is_movedown = false;
            PetStatusController.GetSingleton().ChangePetToEat();
            AudioManager.PlayEatFood();
            StartCoroutine(CheckWaitPetEat());
        }
    }

    IEnumerator CheckWaitPetEat() 
    {
        // After two seconds the food is hidden, the carousel reloads with the right-step slide
        // flag, and eating unlocks.
        yield return new WaitForSeconds(2);
        obj_food.SetActive(false);
        ChangeFoodData(2);
        is_eat_food = false;
    }

    public void ChangePanelStatus()
    {
        AudioManager.PlayButtonClick();
        // Switches both the panel and the toggle button's sprite: sprite[0] when closed, sprite[1]
        // when open. The list is refreshed only on opening.
        if (panel_food_visible)
        {
            panel_food.SetActive(false);
            panel_food_visible = false;
            ui_sprite.spriteName = sprite[0].name;
        }
        else
        {
            panel_food.SetActive(true);
            panel_food_visible = true;
            ui_sprite.spriteName = sprite[1].name;
            ChangeFoodData(0);
        }
        ChangePanel();
    }

    private void ChangePanel()
    {
        toggle_panel.value = panel_food_visible;
    }

    public void OPenPanelFoodShop()
    {
        AudioManager.PlayButtonClick();
        UIPanelfoodshop.Show();
    }
    #endregion
}
