/*
 * Reads CurrentEquip once at Start and applies that item's stats and colours to the player. It
 * writes damage, bullet speed and reload time into the attackEvent component on the player object,
 * and sets the colours on the two assigned materials. Item 0 uses the field values as set in the
 * inspector. Items 1 to 5 first overwrite those fields with fixed values and then apply them the
 * same way.
 */
using UnityEngine;

/// <summary>
/// Sets the values of the player from preferences.
/// </summary>
public class ShopSetValues : MonoBehaviour
{
    /// <summary>
    /// Player Object
    /// </summary>
    public GameObject player;

    /// <summary>
    /// Material for the player
    /// </summary>
    public Material matPlayer;

    /// <summary>
    /// Material for the player's laser
    /// </summary>
    public Material matLaser;

    /// <summary>
    /// Player savable variable speed
    /// </summary>
    public float bullSpeed = 10;

    /// <summary>
    /// Player savable variable reload or cooldown
    /// </summary>
    public float reloadS = 5;

    /// <summary>
    /// Player savable variable damage
    /// </summary>
    public float damage = 10;

    /// <summary>
    /// Player's laser baseline color
    /// </summary>
    public Color colorPlayer = new Color(0.4666667f, 0.9879473f, 1f, 1f);

    /// <summary>
    /// Player's laser emission color when changed (intended for the glow)
    /// </summary>
    public Color colorLaser = new Color(0f, 0.99999f, 1f, 1f);
    
    // Start is called before the first frame update
    void Start()
    {
        
        // Item 0 takes bullSpeed, reloadS, damage and the two colours straight from the fields, so
        // changing their defaults or inspector values changes only this item.
        if(PlayerPrefs.GetInt("CurrentEquip") == 0){
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            // The materials are shared objects, so every renderer that uses them shows the new
            // colour.
            matPlayer.color = colorPlayer;
            // The laser material's base colour uses the player colour, and colorLaser goes only
            // into its emission.
            matLaser.color = colorPlayer;
            // This is the emission property of Unity's built-in shaders. A shader without it will
            // not show the glow colour.
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
        // Each later branch replaces the public fields before applying them, so inspector values
        // only ever affect item 0.
        if(PlayerPrefs.GetInt("CurrentEquip") == 1){
            bullSpeed = 10;
            reloadS = 10;
            damage = 15;
            colorPlayer = new Color(0.1913492f, 0.37602f, 0.9433962f, 1f);
            // Color32 takes byte channels, which are converted to the 0 to 1 float range when
            // stored in the Color field.
            colorLaser = new Color32(0, 0, 255, 255);
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            matPlayer.color = colorPlayer;
            matLaser.color = colorPlayer;
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
        // The checks are separate ifs, but CurrentEquip holds only one value, so at most one
        // branch runs.
        if(PlayerPrefs.GetInt("CurrentEquip") == 2){
            bullSpeed = 15;
            reloadS = 10;
            damage = 10;
            colorPlayer = new Color(0.8584906f, 0.5390519f, 0.3199092f, 1f);
            colorLaser = new Color(0.8584906f, 0.5390519f, 0.3199092f, 1f);
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            matPlayer.color = colorPlayer;
            matLaser.color = colorPlayer;
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
        if(PlayerPrefs.GetInt("CurrentEquip") == 3){
            bullSpeed = 15;
            reloadS = 10;
            damage = 15;
            colorPlayer = new Color(0.9433962f, 0.2091492f, 0.2091492f, 1f);
            colorLaser = new Color(0.9433962f, 0.2091492f, 0.2091492f, 1f);
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            matPlayer.color = colorPlayer;
            matLaser.color = colorPlayer;
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
        
        // Item 4 keeps the same reload value as item 0 but has higher bullet speed and damage.
        if(PlayerPrefs.GetInt("CurrentEquip") == 4){
            bullSpeed = 20;
            reloadS = 5;
            damage = 15;
            colorPlayer = new Color(0.7811003f, 0.2548505f, 0.7830189f, 1f);
            colorLaser = new Color(0.7811003f, 0.2548505f, 0.7830189f, 1f);
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            matPlayer.color = colorPlayer;
            matLaser.color = colorPlayer;
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
        // The emission colour differs from the base colour here, like items 0 and 1.
        if(PlayerPrefs.GetInt("CurrentEquip") == 5){
            bullSpeed = 10;
            reloadS = 15;
            damage = 15;
            colorPlayer = new Color(0.8153708f, 0.8679245f, 0.3479886f, 1f);
            colorLaser = new Color(0.8674958f, 0.9622642f, 0f, 1f);
            // If CurrentEquip is outside 0 to 5, none of these branches run, and attackEvent and
            // both materials keep their previous values.
            player.GetComponent<attackEvent>().dmg = damage;
            player.GetComponent<attackEvent>().spd = bullSpeed;
            player.GetComponent<attackEvent>().reloadSpeed = reloadS;
            matPlayer.color = colorPlayer;
            matLaser.color = colorPlayer;
            matLaser.SetColor("_EmissionColor",colorLaser);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
