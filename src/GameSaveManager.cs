using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The save, kept in PlayerPrefs, and the tables read from Resources through GamedataValue.readTxt.
/// Each food entry reads "big_small+count", e.g. "0_2+5".
/// </summary>
public static class GameSaveManager
{
    #region Player

    public static int getCurrentLevel()
    {
        return PlayerPrefs.GetInt("current_level", 1);
    }

    public static void SaveCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("current_level", level);
    }

    public static int getCurrentSceneId()
    {
        return PlayerPrefs.GetInt("current_scene_id", 1);
    }

    public static void SaveCurrentSceneId(int id)
    {
        PlayerPrefs.SetInt("current_scene_id", id);
    }

    public static float getCurrentExp()
    {
        return PlayerPrefs.GetFloat("current_exp", 0f);
    }

    public static void SaveCurrentExp(float exp)
    {
        PlayerPrefs.SetFloat("current_exp", exp);
    }

    public static int getCurrentCoin()
    {
        return PlayerPrefs.GetInt("current_coin", 0);
    }

    public static void SaveCurrentCoin(int coin)
    {
        PlayerPrefs.SetInt("current_coin", coin);
    }

    public static string getPLayerName()
    {
        return PlayerPrefs.GetString("player_name", string.Empty);
    }

    public static void SavePlayerName(string name)
    {
        PlayerPrefs.SetString("player_name", name);
    }

    #endregion

    #region Settings

    public static bool GetIsSound()
    {
        return GetBool("is_sound", true);
    }

    public static void SaveIsSound(bool value)
    {
        SaveBool("is_sound", value);
    }

    public static bool GetIsMusic()
    {
        return GetBool("is_music", true);
    }

    public static void SaveIsMusic(bool value)
    {
        SaveBool("is_music", value);
    }

    public static bool GetIsFirstLoading()
    {
        return GetBool("is_first_loading", false);
    }

    public static void SaveIsFirstLoading(bool value)
    {
        SaveBool("is_first_loading", value);
    }

    public static bool GetIsLoadName()
    {
        return GetBool("is_load_name", false);
    }

    public static void SaveIsLoadName(bool value)
    {
        SaveBool("is_load_name", value);
    }

    //離開時間 "month-seconds"
    public static string getExitTime()
    {
        return PlayerPrefs.GetString("exit_time", string.Empty);
    }

    public static void SaveExitTime(string time)
    {
        PlayerPrefs.SetString("exit_time", time);
    }

    #endregion

    #region Pets

    public static bool getPetIsBuy(string pet_name)
    {
        return GetBool("pet_buy_" + pet_name, false);
    }

    public static void SavePetIsBuy(string pet_name, bool value)
    {
        SaveBool("pet_buy_" + pet_name, value);
    }

    public static bool getPetIsSleep(string pet_name)
    {
        return GetBool("pet_is_sleep_" + pet_name, false);
    }

    public static void SavePetIsSleep(string pet_name, bool value)
    {
        SaveBool("pet_is_sleep_" + pet_name, value);
    }

    // kind: default, eat, sleep or happy; a new pet starts at 100.
    public static float getPetData(string pet_name, string kind)
    {
        return PlayerPrefs.GetFloat("pet_" + kind + "_" + pet_name, 100f);
    }

    public static void SavePetData(string pet_name, string kind, float value)
    {
        PlayerPrefs.SetFloat("pet_" + kind + "_" + pet_name, value);
    }

    #endregion

    #region Food

    public static List<string> GetCurrentFood()
    {
        string food = PlayerPrefs.GetString("current_food", string.Empty);
        return new List<string>(food.Split(',', System.StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// Adds num (may be -1) to the entry of key "big_small"; creates it, and drops it at 0.
    /// </summary>
    public static void AddCurrentFood(string key, int num)
    {
        List<string> food = GetCurrentFood();
        int index = food.FindIndex(f => f.Split('+')[0] == key);
        int count = num;
        if (index >= 0)
        {
            count += int.Parse(food[index].Split('+')[1]);
            food.RemoveAt(index);
        }
        if (count > 0)
        {
            food.Insert(index >= 0 ? index : food.Count, key + "+" + count);
        }
        PlayerPrefs.SetString("current_food", string.Join(",", food));
    }

    #endregion

    #region Tables

    // Max exp of each level, indexed by the level itself.
    public static List<float> GetLevelExp()
    {
        return GamedataValue.readTxtContentFloat(GamedataValue.readTxt(GamedataValue.table_level_exp), "exp");
    }

    // Coins for reaching level L, at index L-1.
    public static List<int> GetLevelReward()
    {
        List<int> reward = GamedataValue.readTxtContentInt(GamedataValue.readTxt(GamedataValue.table_level_exp), "reward");
        reward.RemoveAt(0);
        return reward;
    }

    public static List<List<string>> GetFoodName()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_food);
        return GamedataValue.readTxtContentString2List(table, "name", OneKind(table));
    }

    public static List<List<int>> GetFoodPrice()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_food);
        return GamedataValue.readTxtContentInt2List(table, "price", OneKind(table));
    }

    public static List<List<int>> GetFoodUnlockLevel()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_food);
        return GamedataValue.readTxtContentInt2List(table, "unlock", OneKind(table));
    }

    public static List<List<float>> GetFoodAddExp()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_food);
        return GamedataValue.readTxtContentFloat2List(table, "exp", OneKind(table));
    }

    // One column per pet, in the order of PetStatusController._allpetdata.
    public static List<List<string>> GetClothesName()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_clothes);
        return GamedataValue.readTxtContentString2List(table, "name", OneKind(table));
    }

    public static List<List<int>> GetClothesPrice()
    {
        List<List<string>> table = GamedataValue.readTxt(GamedataValue.table_clothes);
        return GamedataValue.readTxtContentInt2List(table, "price", OneKind(table));
    }

    // Every data row in one group.
    private static int[] OneKind(List<List<string>> table)
    {
        return new int[1] { table.Count - 1 };
    }

    #endregion

    private static bool GetBool(string key, bool def)
    {
        return PlayerPrefs.GetInt(key, def ? 1 : 0) == 1;
    }

    private static void SaveBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
