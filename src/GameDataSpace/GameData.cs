/*
 * Keeps the player's level, experience, coin count and scene id in one component that survives
 * scene loads, and saves each change to GameSaveManager as soon as it is made. On Awake the first
 * instance claims the singleton slot and loads the per-level experience table. It then restores
 * the saved values through the setters, which save them again, and derives the experience cap for
 * the current level. The Set methods replace a value and the Change methods add to it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataSpace
{
    public class GameData : MonoBehaviour
    {
        private static GameData s_singleton = null;
        public static GameData GetSingleton()
        {
            return s_singleton;
        }

        private float current_exp;
        private float max_exp;
        private int current_coin;
        private int current_level = 1;
        private int current_scene_id = 1;
        private List<float> levelexp = new List<float>();

        void Awake()
        {
            // A second instance destroys only this component, not its GameObject, so the first
            // copy stays the one GetSingleton returns.
            if (s_singleton != null)
            {
                Destroy(this);
                return;
            }

            GameObject.DontDestroyOnLoad(this.gameObject);

            s_singleton = this;
            enabled = true;

            // The table must be loaded before InitData, because ChangeMaxExp indexes it by the
            // restored level.
            levelexp = GameSaveManager.GetLevelExp();

            InitData();
        }

        // Use this for initialization
        void Start() {

        }

        void InitData()
        {
            SetCurrentLevel(GameSaveManager.getCurrentLevel());
            SetCurrentSceneId(GameSaveManager.getCurrentSceneId());
            SetCurrentExp(GameSaveManager.getCurrentExp());
            SetCurrentCoin(GameSaveManager.getCurrentCoin());
            ChangeMaxExp();
        }

        public void SetCurrentLevel(int num)
        {
            // Levels below 1 are clamped, so 0 or -3 become 1, and the clamped value is the one
            // saved.
            if (num<1)
            {
                current_level = 1;
            }
            else
            {
                current_level = num;
            }
            GameSaveManager.SaveCurrentLevel(current_level);
        }

        public int GetCurrentLevel()
        {
            return current_level;
        }

        public void SetCurrentSceneId(int id)
        {
            current_scene_id = id;
            GameSaveManager.SaveCurrentSceneId(current_scene_id);
        }

        public int GetCurrentSceneId()
        {
            return current_scene_id;
        }

        public void SetCurrentExp(float exp)
        {
            current_exp = exp;
            GameSaveManager.SaveCurrentExp(current_exp);
        }

        /// <summary>
        /// Zero and negative amounts are ignored, so this method can only raise experience;
        /// SetCurrentExp is the way to lower it.
        /// </summary>
        public void ChangeCurrentExp(float exp)
        {
            if (exp<=0f)
            {
                return;
            }
            current_exp += exp;
            GameSaveManager.SaveCurrentExp(current_exp);
        }

        public float GetCurrentExp()
        {
            return current_exp;
        }

        
        /// <summary>
        /// The table is indexed by the level itself, not level - 1, so level 1 reads levelexp[1].
        /// The list therefore needs at least level + 1 entries, or the List indexer throws.
        /// </summary>
        public void ChangeMaxExp()
        {
            max_exp = levelexp[GetCurrentLevel()];
        }

        public float getMaxExp()
        {
            return max_exp;
        }

        public int GetCurrentCoin()
        {
            return current_coin;
        }

        public void SetCurrentCoin(int coin)
        {
            current_coin = coin;
            GameSaveManager.SaveCurrentCoin(current_coin);
        }

        /// <summary>
        /// Adds a signed amount and floors the result at zero, so 5 coins minus 8 gives 0 rather
        /// than -3; SetCurrentCoin then stores and saves it.
        /// </summary>
        public void ChangeCurrentCoin(int coin)
        {
            current_coin += coin;
            if (current_coin <= 0)
            {
                current_coin = 0;
            }
            SetCurrentCoin(current_coin);
        }
    }
}
