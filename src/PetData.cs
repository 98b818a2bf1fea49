using UnityEngine;

/// <summary>
/// A pet's saved state, by PetName: bought, asleep, and four values from 0 to 100 (default, eat,
/// sleep, happy); a new pet starts at 100.
/// </summary>
public class PetData : MonoBehaviour
{
    public string PetName;

    public bool GetPetIsBuy()
    {
        return GameSaveManager.getPetIsBuy(PetName);
    }

    public bool GetPetIsSleep()
    {
        return GameSaveManager.getPetIsSleep(PetName);
    }

    public void SetPetSleep(bool is_sleep)
    {
        GameSaveManager.SavePetIsSleep(PetName, is_sleep);
    }

    public float GetPetDataDefault()
    {
        return GameSaveManager.getPetData(PetName, "default");
    }

    public float GetPetDataEat()
    {
        return GameSaveManager.getPetData(PetName, "eat");
    }

    public float GetPetDataSleep()
    {
        return GameSaveManager.getPetData(PetName, "sleep");
    }

    public float GetPetDataHappy()
    {
        return GameSaveManager.getPetData(PetName, "happy");
    }

    public void ChangeDataDefault(float value)
    {
        ChangeData("default", value);
    }

    public void ChangeDataEat(float value)
    {
        ChangeData("eat", value);
    }

    public void ChangeDataSleep(float value)
    {
        ChangeData("sleep", value);
    }

    public void ChangeDataHappy(float value)
    {
        ChangeData("happy", value);
    }

    private void ChangeData(string kind, float value)
    {
        float data = Mathf.Clamp(GameSaveManager.getPetData(PetName, kind) + value, 0f, 100f);
        GameSaveManager.SavePetData(PetName, kind, data);
    }
}
