/*
 * Holds the visual assets that answer feedback needs, all assigned in the Unity Inspector, and
 * exposes them through one static reference so other scripts can reach them without a scene
 * lookup. The answer-button scripts read the two effect prefabs: on a right answer they clone
 * destelloAcierto at the pressed button's position and destroy the clone after 0.55 seconds; on a
 * wrong one they clone explosion2 and destroy it after 0.27 seconds. The number sprites follow a
 * fixed naming pattern, with one field per value from 0 to 100, 101 in all.
 */
using UnityEngine;

public class imagenResultados : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it is null until some object carrying this script has awoken; a button
    /// handler that reads it before then, or in a scene without this script, throws a
    /// NullReferenceException. With several copies in one scene, the one that awakes last is the
    /// one used.
    /// </summary>
    public static imagenResultados instance; //Me permitira acceder al script desde cualquier parte del juego

    /// <summary>
    /// The answer-button scripts clone this prefab for a correct answer and do not modify the
    /// prefab itself.
    /// </summary>
    public GameObject destelloAcierto;
    /// <summary>
    /// The answer-button scripts clone this prefab for a wrong answer, on a shorter timer than the
    /// correct-answer effect.
    /// </summary>
    public GameObject explosion2;
    /// <summary>
    /// No array or lookup maps a number to its sprite, so a caller has to name the field directly.
    /// The number in each field name is the value it stands for: imagenPrefabNumero42 is the sprite
    /// for 42.
    /// </summary>
    public Sprite imagenPrefabNumero0;
    public Sprite imagenPrefabNumero1;
    public Sprite imagenPrefabNumero2;
    public Sprite imagenPrefabNumero3;
    public Sprite imagenPrefabNumero4;
    public Sprite imagenPrefabNumero5;
    public Sprite imagenPrefabNumero6;
    public Sprite imagenPrefabNumero7;
    public Sprite imagenPrefabNumero8;
    public Sprite imagenPrefabNumero9;
    public Sprite imagenPrefabNumero10;
    public Sprite imagenPrefabNumero11;
    public Sprite imagenPrefabNumero12;
    public Sprite imagenPrefabNumero13;
    public Sprite imagenPrefabNumero14;
    public Sprite imagenPrefabNumero15;
    public Sprite imagenPrefabNumero16;
    public Sprite imagenPrefabNumero17;
    public Sprite imagenPrefabNumero18;
    public Sprite imagenPrefabNumero19;
    public Sprite imagenPrefabNumero20;
    public Sprite imagenPrefabNumero21;
    public Sprite imagenPrefabNumero22;
    public Sprite imagenPrefabNumero23;
    public Sprite imagenPrefabNumero24;
    public Sprite imagenPrefabNumero25;
    public Sprite imagenPrefabNumero26;
    public Sprite imagenPrefabNumero27;
    public Sprite imagenPrefabNumero28;
    public Sprite imagenPrefabNumero29;
    public Sprite imagenPrefabNumero30;
    public Sprite imagenPrefabNumero31;
    public Sprite imagenPrefabNumero32;
    public Sprite imagenPrefabNumero33;
    public Sprite imagenPrefabNumero34;
    public Sprite imagenPrefabNumero35;
    public Sprite imagenPrefabNumero36;
    public Sprite imagenPrefabNumero37;
    public Sprite imagenPrefabNumero38;
    public Sprite imagenPrefabNumero39;
    public Sprite imagenPrefabNumero40;
    public Sprite imagenPrefabNumero41;
    public Sprite imagenPrefabNumero42;
    public Sprite imagenPrefabNumero43;
    public Sprite imagenPrefabNumero44;
    public Sprite imagenPrefabNumero45;
    public Sprite imagenPrefabNumero46;
    public Sprite imagenPrefabNumero47;
    public Sprite imagenPrefabNumero48;
    public Sprite imagenPrefabNumero49;
    public Sprite imagenPrefabNumero50;
    public Sprite imagenPrefabNumero51;
    public Sprite imagenPrefabNumero52;
    public Sprite imagenPrefabNumero53;
    public Sprite imagenPrefabNumero54;
    public Sprite imagenPrefabNumero55;
    public Sprite imagenPrefabNumero56;
    public Sprite imagenPrefabNumero57;
    public Sprite imagenPrefabNumero58;
    public Sprite imagenPrefabNumero59;
    public Sprite imagenPrefabNumero60;
    public Sprite imagenPrefabNumero61;
    public Sprite imagenPrefabNumero62;
    public Sprite imagenPrefabNumero63;
    public Sprite imagenPrefabNumero64;
    public Sprite imagenPrefabNumero65;
    public Sprite imagenPrefabNumero66;
    public Sprite imagenPrefabNumero67;
    public Sprite imagenPrefabNumero68;
    public Sprite imagenPrefabNumero69;
    public Sprite imagenPrefabNumero70;
    public Sprite imagenPrefabNumero71;
    public Sprite imagenPrefabNumero72;
    public Sprite imagenPrefabNumero73;
    public Sprite imagenPrefabNumero74;
    public Sprite imagenPrefabNumero75;
    public Sprite imagenPrefabNumero76;
    public Sprite imagenPrefabNumero77;
    public Sprite imagenPrefabNumero78;
    public Sprite imagenPrefabNumero79;
    public Sprite imagenPrefabNumero80;
    public Sprite imagenPrefabNumero81;
    public Sprite imagenPrefabNumero82;
    public Sprite imagenPrefabNumero83;
    public Sprite imagenPrefabNumero84;
    public Sprite imagenPrefabNumero85;
    public Sprite imagenPrefabNumero86;
    public Sprite imagenPrefabNumero87;
    public Sprite imagenPrefabNumero88;
    public Sprite imagenPrefabNumero89;
    public Sprite imagenPrefabNumero90;
    public Sprite imagenPrefabNumero91;
    public Sprite imagenPrefabNumero92;
    public Sprite imagenPrefabNumero93;
    public Sprite imagenPrefabNumero94;
    public Sprite imagenPrefabNumero95;
    public Sprite imagenPrefabNumero96;
    public Sprite imagenPrefabNumero97;
    public Sprite imagenPrefabNumero98;
    public Sprite imagenPrefabNumero99;
    public Sprite imagenPrefabNumero100;

    //Me permite inicializar el script
    private void Awake()
    {
     // Runs before any Start, so the answer buttons, which read instance only when clicked, find
     // it already set.
     instance = this;   
    }
}
