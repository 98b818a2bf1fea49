// `show`: the screen as text, read off the live scene.
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Show
{
    public static string Screen()
    {
        // The text comes out in a fixed order: header, panels, UI widgets per active object,
        // audio, lamp, gift, pets, then the error count.
        var sb = new StringBuilder();
        // Time has one decimal, so 12.34 seconds prints as "12.3s".
        sb.AppendFormat("scene {0}  time {1:0.0}s\n", SceneManager.GetActiveScene().name, Time.time);
        var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        // A panel is any component on an active object with a public field named _game_obj holding
        // a live, active GameObject. It is listed by its component type name.
        var panels = active.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Where(c => c.GetType().GetField("_game_obj") != null && (c.GetType().GetField("_game_obj").GetValue(c) as GameObject) is GameObject g && g && g.activeInHierarchy)
            .Select(c => c.GetType().Name);
        sb.AppendLine("panels: " + string.Join(" ", panels));
        foreach (GameObject o in active)
        {
            // The path is only the parent's name and the object's own name, so two objects with
            // matching pairs print alike.
            string path = (o.transform.parent != null ? o.transform.parent.name + "/" : "") + o.name;
            foreach (UILabel l in o.GetComponents<UILabel>()) sb.AppendFormat("  label {0} = \"{1}\"\n", path, l.text);
            // Fill is printed only below 1. For example, 0.456 prints " fill 0.46".
            foreach (UISprite s in o.GetComponents<UISprite>()) sb.AppendFormat("  sprite {0} = {1}{2}\n", path, s.spriteName, s.fillAmount < 1 ? string.Format(" fill {0:0.00}", s.fillAmount) : "");
            foreach (UISlider s in o.GetComponents<UISlider>()) sb.AppendFormat("  slider {0} = {1:0.00}\n", path, s.value);
        }
        // Skipped until the Loading scene's AudioManager has woken.
        if (AudioManager.instance)
        {
            AudioSource sound = AudioManager.instance.soundSource, music = AudioManager.instance.musicSource;
            sb.AppendFormat("sound volume {0} {1}; music volume {2} {3}\n", sound.volume, Playing(sound), music.volume, Playing(music));
        }
        GameObject lamp = active.FirstOrDefault(o => o.GetComponent<LightControl>() != null);
        if (lamp) sb.AppendLine("lamp " + (lamp.GetComponent<LightControl>()._light.activeSelf ? "on" : "off"));
        GameObject gift = active.FirstOrDefault(o => o.GetComponent<TouchGift>() != null);
        // The cast to Vector2 drops the z coordinate.
        if (gift) sb.AppendLine("gift at " + (Vector2)gift.transform.position);
        // Covers active PetData objects. Shop pets have no PetState, so they print only the first
        // part. The position shown is the first child's, which is the model.
        foreach (PetData pet in active.Select(o => o.GetComponent<PetData>()).Where(p => p != null))
        {
            PetState state = pet.GetComponent<PetState>();
            Animator ani = pet.GetComponentInChildren<Animator>();
            sb.AppendFormat("pet {0} at {1}  default {2:0} eat {3:0} sleep {4:0} happy {5:0}  asleep {6}",
                pet.PetName, pet.transform.GetChild(0).position, pet.GetPetDataDefault(), pet.GetPetDataEat(),
                pet.GetPetDataSleep(), pet.GetPetDataHappy(), pet.GetPetIsSleep() ? "yes" : "no");
            if (state != null)
            {
                // Lists only the bools that are true, for example "Run,Sleep".
                string anim = string.Join(",", new[] { "Run", "Walk", "Sleep", "Listen", "Speak" }.Where(ani.GetBool));
                sb.AppendFormat("  state {0}  face {1}  anim [{2}] last {3}  voice {4}", state._CurrentStatus,
                    pet.GetComponentInChildren<Swap_Tex>()._face.material.mainTexture, anim, ani.trigger, Playing(pet.GetComponent<AudioSource>()));
            }
            sb.AppendLine();
        }
        if (Engine.Errors.Count > 0) sb.AppendLine("errors so far: " + Engine.Errors.Count);
        return sb.ToString();
    }

    static string Playing(AudioSource s)
    {
        // A playing source must have a clip, since its name is read.
        return s.isPlaying ? "playing " + s.clip.name : "silent";
    }
}
