/*
 * Removes the object that shows the correct product once a wrong value arrives, so that option
 * disappears after a miss. The one public method multiplies the two factors held by
 * nivelControlador.instance and compares the result with the value it receives. On a mismatch it
 * turns the product, from 0 to 100, into an object name. Which of two naming schemes it uses
 * depends on the active scene's name. It stores that name in a field, looks it up with
 * GameObject.Find and destroys the object if it finds one. Awake must have run before any caller
 * uses the static instance.
 */
using UnityEngine;

/// <summary>
/// Keeps almost no state of its own: each call recomputes the product and rebuilds the name, and
/// only the last chosen name carries over between calls.
/// </summary>
public class eliminarNumeroRespuestaCorrecta : MonoBehaviour {

    /// <summary>
    /// Starts as null and is set in Awake to whichever copy of the component woke last. If a scene
    /// holds two copies, callers reach only the later one.
    /// </summary>
    public static eliminarNumeroRespuestaCorrecta instance;

    /// <summary>
    /// Holds the last name a switch chose. It is a field rather than a local, so it survives
    /// between calls. When the product falls outside 0 to 100, no case assigns it, and the lookup
    /// reuses the name stored by an earlier wrong answer, or null if nothing has been stored yet.
    /// </summary>
    private string nombreRespuestaAEliminar;

    /// <summary>
    /// Awake runs before any Start in the scene, so scripts that call the static instance from
    /// their own Start or later find it already set.
    /// </summary>
    public void Awake() {
        instance = this;
    }

    /// <summary>
    /// A correct value returns without any side effect; only a mismatch removes the object that
    /// carries the correct product's name. Example: factors 6 and 7 give 42. In scene tablaDel6,
    /// the value 40 builds the name opcionesresultado42 and destroys that object, while 42 does
    /// nothing at all.
    /// </summary>
    public void eliminarRespuestaCorrectaDespuesDeError(int valorOpcionDerespuesta) {
        // Both factors are read when the call happens, so the product always matches the question
        // nivelControlador holds at that moment, not one from an earlier call.
        int respuestaCorrecta = nivelControlador.instance.multiplicando * nivelControlador.instance.multiplicador;

        // Equality with the product is the only test. Any other int, even one that no option could
        // display, counts as wrong and triggers the removal.
        if(valorOpcionDerespuesta != respuestaCorrecta) {
            // The scene name is read fresh on every wrong answer and only decides which naming
            // scheme the target object follows.
            string nombreEscenaActiva = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

            // Exactly eight scene names, tablaDel2 to tablaDel9, select the plain names. The
            // string comparison is exact and case-sensitive, so any other scene name falls through
            // to the else branch and its (Clone) names.
            if (nombreEscenaActiva == "tablaDel2" || nombreEscenaActiva == "tablaDel3" || nombreEscenaActiva == "tablaDel4" || nombreEscenaActiva == "tablaDel5" ||
                nombreEscenaActiva == "tablaDel6" || nombreEscenaActiva == "tablaDel7" || nombreEscenaActiva == "tablaDel8" || nombreEscenaActiva == "tablaDel9") {
                // These names lack the (Clone) suffix that Unity's Instantiate adds to copies. An
                // object must therefore exist under the bare name for Find to match it.
                switch (respuestaCorrecta) {
                    // A product of 0 arises whenever either factor is 0. For example, 0 × 8 sends
                    // control here, and the target becomes opcionesresultado0.
                    case 0:
                        nombreRespuestaAEliminar = "opcionesresultado0";
                    break;
                    case 1:
                        nombreRespuestaAEliminar = "opcionesresultado1";
                    break;
                    case 2:
                        nombreRespuestaAEliminar = "opcionesresultado2";
                    break;
                    case 3:
                        nombreRespuestaAEliminar = "opcionesresultado3";
                    break;
                    case 4:
                        nombreRespuestaAEliminar = "opcionesresultado4";
                    break;
                    case 5:
                        nombreRespuestaAEliminar = "opcionesresultado5";
                    break;
                    case 6:
                        nombreRespuestaAEliminar = "opcionesresultado6";
                    break;
                    case 7:
                        nombreRespuestaAEliminar = "opcionesresultado7";
                    break;
                    case 8:
                        nombreRespuestaAEliminar = "opcionesresultado8";
                    break;
                    case 9:
                        nombreRespuestaAEliminar = "opcionesresultado9";
                    break;
                    // Multi-digit products append their full digits: 2 × 5 gives 10 and the name
                    // opcionesresultado10. Find compares whole names, so an object named
                    // opcionesresultado1 is never matched when the product is 10.
                    case 10:
                        nombreRespuestaAEliminar = "opcionesresultado10";
                    break;
                    case 11:
                        nombreRespuestaAEliminar = "opcionesresultad11";
                    break;
                    case 12:
                        nombreRespuestaAEliminar = "opcionesresultado12";
                    break;
                    case 13:
                        nombreRespuestaAEliminar = "opcionesresultado13";
                    break;
                    case 14:
                        nombreRespuestaAEliminar = "opcionesresultado14";
                    break;
                    case 15:
                        nombreRespuestaAEliminar = "opcionesresultado15";
                    break;
                    case 16:
                        nombreRespuestaAEliminar = "opcionesresultado16";
                    break;
                    case 17:
                        nombreRespuestaAEliminar = "opcionesresultado17";
                    break;
                    case 18:
                        nombreRespuestaAEliminar = "opcionesresultado18";
                    break;
                    case 19:
                        nombreRespuestaAEliminar = "opcionesresultado19";
                    break;
                    case 20:
                        nombreRespuestaAEliminar = "opcionesresultado20";
                    break;
                    case 21:
                        nombreRespuestaAEliminar = "opcionesresultado21";
                    break;
                    case 22:
                        nombreRespuestaAEliminar = "opcionesresultado22";
                    break;
                    case 23:
                        nombreRespuestaAEliminar = "opcionesresultado23";
                    break;
                    // Different factor pairs can share a product; 3 × 8 and 4 × 6 both give 24.
                    // The target therefore depends only on the product, never on which factors
                    // produced it.
                    case 24:
                        nombreRespuestaAEliminar = "opcionesresultado24";
                    break;
                    case 25:
                        nombreRespuestaAEliminar = "opcionesresultado25";
                    break;
                    case 26:
                        nombreRespuestaAEliminar = "opcionesresultado26";
                    break;
                    case 27:
                        nombreRespuestaAEliminar = "opcionesresultado27";
                    break;
                    case 28:
                        nombreRespuestaAEliminar = "opcionesresultado28";
                    break;
                    case 29:
                        nombreRespuestaAEliminar = "opcionesresultado29";
                    break;
                    case 30:
                        nombreRespuestaAEliminar = "opcionesresultado30";
                    break;
                    case 31:
                        nombreRespuestaAEliminar = "opcionesresultado31";
                    break;
                    case 32:
                        nombreRespuestaAEliminar = "opcionesresultado32";
                    break;
                    case 33:
                        nombreRespuestaAEliminar = "opcionesresultado33";
                    break;
                    case 34:
                        nombreRespuestaAEliminar = "opcionesresultado34";
                    break;
                    case 35:
                        nombreRespuestaAEliminar = "opcionesresultado35";
                    break;
                    case 36:
                        nombreRespuestaAEliminar = "opcionesresultado36";
                    break;
                    case 37:
                        nombreRespuestaAEliminar = "opcionesresultado37";
                    break;
                    // 37 is prime, so only 1 × 37 or 37 × 1 reaches this case. Every product is
                    // still mapped one to one, whether or not a table produces it.
                    case 38:
                        nombreRespuestaAEliminar = "opcionesresultado38";
                    break;
                    case 39:
                        nombreRespuestaAEliminar = "opcionesresultado39";
                    break;
                    case 40:
                        nombreRespuestaAEliminar = "opcionesresultado40";
                    break;
                    case 41:
                        nombreRespuestaAEliminar = "opcionesresultado41";
                    break;
                    case 42:
                        nombreRespuestaAEliminar = "opcionesresultado42";
                    break;
                    case 43:
                        nombreRespuestaAEliminar = "opcionesresultado43";
                    break;
                    case 44:
                        nombreRespuestaAEliminar = "opcionesresultado44";
                    break;
                    case 45:
                        nombreRespuestaAEliminar = "opcionesresultado45";
                    break;
                    case 46:
                        nombreRespuestaAEliminar = "opcionesresultado46";
                    break;
                    case 47:
                        nombreRespuestaAEliminar = "opcionesresultado47";
                    break;
                    case 48:
                        nombreRespuestaAEliminar = "opcionesresultado48";
                    break;
                    case 49:
                        nombreRespuestaAEliminar = "opcionesresultado49";
                    break;
                    case 50:
                        nombreRespuestaAEliminar = "opcionesresultado50";
                    break;
                    case 51:
                        nombreRespuestaAEliminar = "opcionesresultado51";
                    break;
                    case 52:
                        nombreRespuestaAEliminar = "opcionesresultado52";
                    break;
                    case 53:
                        nombreRespuestaAEliminar = "opcionesresultado53";
                    break;
                    case 54:
                        nombreRespuestaAEliminar = "opcionesresultado54";
                    break;
                    case 55:
                        nombreRespuestaAEliminar = "opcionesresultado55";
                    break;
                    // In scene tablaDel7, factors 7 and 8 give 56. A wrong value of 54 reaches
                    // this case, and the lookup becomes opcionesresultado56.
                    case 56:
                        nombreRespuestaAEliminar = "opcionesresultado56";
                    break;
                    case 57:
                        nombreRespuestaAEliminar = "opcionesresultado57";
                    break;
                    case 58:
                        nombreRespuestaAEliminar = "opcionesresultado58";
                    break;
                    case 59:
                        nombreRespuestaAEliminar = "opcionesresultado59";
                    break;
                    case 60:
                        nombreRespuestaAEliminar = "opcionesresultado60";
                    break;
                    case 61:
                        nombreRespuestaAEliminar = "opcionesresultado61";
                    break;
                    case 62:
                        nombreRespuestaAEliminar = "opcionesresultado62";
                    break;
                    case 63:
                        nombreRespuestaAEliminar = "opcionesresultado63";
                    break;
                    case 64:
                        nombreRespuestaAEliminar = "opcionesresultado64";
                    break;
                    case 65:
                        nombreRespuestaAEliminar = "opcionesresultado65";
                    break;
                    case 66:
                        nombreRespuestaAEliminar = "opcionesresultado66";
                    break;
                    case 67:
                        nombreRespuestaAEliminar = "opcionesresultado67";
                    break;
                    case 68:
                        nombreRespuestaAEliminar = "opcionesresultado68";
                    break;
                    case 69:
                        nombreRespuestaAEliminar = "opcionesresultado69";
                    break;
                    case 70:
                        nombreRespuestaAEliminar = "opcionesresultado70";
                    break;
                    case 71:
                        nombreRespuestaAEliminar = "opcionesresultado71";
                    break;
                    // 8 × 9 and 9 × 8 both give 72 and land on this same case, so the order of
                    // multiplicando and multiplicador never changes the target.
                    case 72:
                        nombreRespuestaAEliminar = "opcionesresultado72";
                    break;
                    case 73:
                        nombreRespuestaAEliminar = "opcionesresultado73";
                    break;
                    case 74:
                        nombreRespuestaAEliminar = "opcionesresultado74";
                    break;
                    case 75:
                        nombreRespuestaAEliminar = "opcionesresultado75";
                    break;
                    case 76:
                        nombreRespuestaAEliminar = "opcionesresultado76";
                    break;
                    case 77:
                        nombreRespuestaAEliminar = "opcionesresultado77";
                    break;
                    case 78:
                        nombreRespuestaAEliminar = "opcionesresultado78";
                    break;
                    case 79:
                        nombreRespuestaAEliminar = "opcionesresultado79";
                    break;
                    case 80:
                        nombreRespuestaAEliminar = "opcionesresultado80";
                    break;
                    case 81:
                        nombreRespuestaAEliminar = "opcionesresultado81";
                    break;
                    case 82:
                        nombreRespuestaAEliminar = "opcionesresultado82";
                    break;
                    case 83:
                        nombreRespuestaAEliminar = "opcionesresultado83";
                    break;
                    case 84:
                        nombreRespuestaAEliminar = "opcionesresultado84";
                    break;
                    case 85:
                        nombreRespuestaAEliminar = "opcionesresultado85";
                    break;
                    case 86:
                        nombreRespuestaAEliminar = "opcionesresultado86";
                    break;
                    case 87:
                        nombreRespuestaAEliminar = "opcionesresultado87";
                    break;
                    case 88:
                        nombreRespuestaAEliminar = "opcionesresultado88";
                    break;
                    case 89:
                        nombreRespuestaAEliminar = "opcionesresultado89";
                    break;
                    case 90:
                        nombreRespuestaAEliminar = "opcionesresultado90";
                    break;
                    case 91:
                        nombreRespuestaAEliminar = "opcionesresultado91";
                    break;
                    case 92:
                        nombreRespuestaAEliminar = "opcionesresultado92";
                    break;
                    case 93:
                        nombreRespuestaAEliminar = "opcionesresultado93";
                    break;
                    case 94:
                        nombreRespuestaAEliminar = "opcionesresultado94";
                    break;
                    case 95:
                        nombreRespuestaAEliminar = "opcionesresultado95";
                    break;
                    case 96:
                        nombreRespuestaAEliminar = "opcionesresultado96";
                    break;
                    case 97:
                        nombreRespuestaAEliminar = "opcionesresultado97";
                    break;
                    case 98:
                        nombreRespuestaAEliminar = "opcionesresultado98";
                    break;
                    case 99:
                        nombreRespuestaAEliminar = "opcionesresultado99";
                    break;
                    // This is the largest mapped product, reached by 10 × 10 among others. A
                    // product of 101 or more, or any negative product, goes to the default below.
                    case 100:
                        nombreRespuestaAEliminar = "opcionesresultado100";
                    break;
                    // Leaves the field untouched, so Find then searches for whatever name the last
                    // matched product stored.
                    default:
                    break;
                }
            } else {
                // Outside the eight listed scenes, the targets carry the (Clone) suffix that
                // Instantiate appends to a copy's name. These objects are looked for as copies
                // made at run time from originals named like the text before (Clone). This switch
                // has no default, so an out-of-range product also keeps the earlier name.
                switch (respuestaCorrecta) {
                    // Applies the same product-to-name rule as the first switch, but with the
                    // cOpcionesresultado prefix and the (Clone) suffix. For example, 0 × 5 gives 0
                    // and the target cOpcionesresultado0(Clone).
                    case 0:
                        nombreRespuestaAEliminar = "cOpcionesresultado0(Clone)";
                    break;
                    case 1:
                        nombreRespuestaAEliminar = "cOpcionesresultado1(Clone)";
                    break;
                    case 2:
                        nombreRespuestaAEliminar = "cOpcionesresultado2(Clone)";
                    break;
                    case 3:
                        nombreRespuestaAEliminar = "cOpcionesresultado3(Clone)";
                    break;
                    case 4:
                        nombreRespuestaAEliminar = "cOpcionesresultado4(Clone)";
                    break;
                    case 5:
                        nombreRespuestaAEliminar = "cOpcionesresultado5(Clone)";
                    break;
                    case 6:
                        nombreRespuestaAEliminar = "cOpcionesresultado6(Clone)";
                    break;
                    case 7:
                        nombreRespuestaAEliminar = "cOpcionesresultado7(Clone)";
                    break;
                    case 8:
                        nombreRespuestaAEliminar = "cOpcionesresultado8(Clone)";
                    break;
                    case 9:
                        nombreRespuestaAEliminar = "cOpcionesresultado9(Clone)";
                    break;
                    case 10:
                        nombreRespuestaAEliminar = "cOpcionesresultado10(Clone)";
                    break;
                    case 11:
                        nombreRespuestaAEliminar = "opcionesresultad11(Clone)";
                    break;
                    case 12:
                        nombreRespuestaAEliminar = "cOpcionesresultado12(Clone)";
                    break;
                    case 13:
                        nombreRespuestaAEliminar = "cOpcionesresultado13(Clone)";
                    break;
                    case 14:
                        nombreRespuestaAEliminar = "cOpcionesresultado14(Clone)";
                    break;
                    case 15:
                        nombreRespuestaAEliminar = "cOpcionesresultado15(Clone)";
                    break;
                    case 16:
                        nombreRespuestaAEliminar = "cOpcionesresultado16(Clone)";
                    break;
                    case 17:
                        nombreRespuestaAEliminar = "cOpcionesresultado17(Clone)";
                    break;
                    case 18:
                        nombreRespuestaAEliminar = "cOpcionesresultado18(Clone)";
                    break;
                    case 19:
                        nombreRespuestaAEliminar = "cOpcionesresultado19(Clone)";
                    break;
                    case 20:
                        nombreRespuestaAEliminar = "cOpcionesresultado20(Clone)";
                    break;
                    case 21:
                        nombreRespuestaAEliminar = "cOpcionesresultado21(Clone)";
                    break;
                    case 22:
                        nombreRespuestaAEliminar = "cOpcionesresultado22(Clone)";
                    break;
                    case 23:
                        nombreRespuestaAEliminar = "cOpcionesresultado23(Clone)";
                    break;
                    case 24:
                        nombreRespuestaAEliminar = "cOpcionesresultado24(Clone)";
                    break;
                    case 25:
                        nombreRespuestaAEliminar = "cOpcionesresultado25(Clone)";
                    break;
                    case 26:
                        nombreRespuestaAEliminar = "cOpcionesresultado26(Clone)";
                    break;
                    case 27:
                        nombreRespuestaAEliminar = "cOpcionesresultado27(Clone)";
                    break;
                    case 28:
                        nombreRespuestaAEliminar = "cOpcionesresultado28(Clone)";
                    break;
                    case 29:
                        nombreRespuestaAEliminar = "cOpcionesresultado29(Clone)";
                    break;
                    case 30:
                        nombreRespuestaAEliminar = "cOpcionesresultado30(Clone)";
                    break;
                    case 31:
                        nombreRespuestaAEliminar = "cOpcionesresultado31(Clone)";
                    break;
                    case 32:
                        nombreRespuestaAEliminar = "cOpcionesresultado32(Clone)";
                    break;
                    case 33:
                        nombreRespuestaAEliminar = "cOpcionesresultado33(Clone)";
                    break;
                    case 34:
                        nombreRespuestaAEliminar = "cOpcionesresultado34(Clone)";
                    break;
                    case 35:
                        nombreRespuestaAEliminar = "cOpcionesresultado35(Clone)";
                    break;
                    case 36:
                        nombreRespuestaAEliminar = "cOpcionesresultado36(Clone)";
                    break;
                    case 37:
                        nombreRespuestaAEliminar = "cOpcionesresultado37(Clone)";
                    break;
                    case 38:
                        nombreRespuestaAEliminar = "cOpcionesresultado38(Clone)";
                    break;
                    case 39:
                        nombreRespuestaAEliminar = "cOpcionesresultado39(Clone)";
                    break;
                    case 40:
                        nombreRespuestaAEliminar = "cOpcionesresultado40(Clone)";
                    break;
                    case 41:
                        nombreRespuestaAEliminar = "cOpcionesresultado41(Clone)";
                    break;
                    case 42:
                        nombreRespuestaAEliminar = "cOpcionesresultado42(Clone)";
                    break;
                    case 43:
                        nombreRespuestaAEliminar = "cOpcionesresultado43(Clone)";
                    break;
                    case 44:
                        nombreRespuestaAEliminar = "cOpcionesresultado44(Clone)";
                    break;
                    case 45:
                        nombreRespuestaAEliminar = "cOpcionesresultado45(Clone)";
                    break;
                    case 46:
                        nombreRespuestaAEliminar = "cOpcionesresultado46(Clone)";
                    break;
                    case 47:
                        nombreRespuestaAEliminar = "cOpcionesresultado47(Clone)";
                    break;
                    case 48:
                        nombreRespuestaAEliminar = "cOpcionesresultado48(Clone)";
                    break;
                    case 49:
                        nombreRespuestaAEliminar = "cOpcionesresultado49(Clone)";
                    break;
                    case 50:
                        nombreRespuestaAEliminar = "cOpcionesresultado50(Clone)";
                    break;
                    case 51:
                        nombreRespuestaAEliminar = "cOpcionesresultado51(Clone)";
                    break;
                    case 52:
                        nombreRespuestaAEliminar = "cOpcionesresultado52(Clone)";
                    break;
                    case 53:
                        nombreRespuestaAEliminar = "cOpcionesresultado53(Clone)";
                    break;
                    case 54:
                        nombreRespuestaAEliminar = "cOpcionesresultado54(Clone)";
                    break;
                    case 55:
                        nombreRespuestaAEliminar = "cOpcionesresultado55(Clone)";
                    break;
                    case 56:
                        nombreRespuestaAEliminar = "cOpcionesresultado56(Clone)";
                    break;
                    case 57:
                        nombreRespuestaAEliminar = "cOpcionesresultado57(Clone)";
                    break;
                    case 58:
                        nombreRespuestaAEliminar = "cOpcionesresultado58(Clone)";
                    break;
                    case 59:
                        nombreRespuestaAEliminar = "cOpcionesresultado59(Clone)";
                    break;
                    // Factors 6 and 10 give 60 and the name cOpcionesresultado60(Clone). If that
                    // copy was renamed after it was instantiated, Find will not match it, and
                    // nothing is destroyed.
                    case 60:
                        nombreRespuestaAEliminar = "cOpcionesresultado60(Clone)";
                    break;
                    case 61:
                        nombreRespuestaAEliminar = "cOpcionesresultado61(Clone)";
                    break;
                    case 62:
                        nombreRespuestaAEliminar = "cOpcionesresultado62(Clone)";
                    break;
                    case 63:
                        nombreRespuestaAEliminar = "cOpcionesresultado63(Clone)";
                    break;
                    case 64:
                        nombreRespuestaAEliminar = "cOpcionesresultado64(Clone)";
                    break;
                    case 65:
                        nombreRespuestaAEliminar = "cOpcionesresultado65(Clone)";
                    break;
                    case 66:
                        nombreRespuestaAEliminar = "cOpcionesresultado66(Clone)";
                    break;
                    case 67:
                        nombreRespuestaAEliminar = "cOpcionesresultado67(Clone)";
                    break;
                    case 68:
                        nombreRespuestaAEliminar = "cOpcionesresultado68(Clone)";
                    break;
                    case 69:
                        nombreRespuestaAEliminar = "cOpcionesresultado69(Clone)";
                    break;
                    case 70:
                        nombreRespuestaAEliminar = "cOpcionesresultado70(Clone)";
                    break;
                    case 71:
                        nombreRespuestaAEliminar = "cOpcionesresultado71(Clone)";
                    break;
                    case 72:
                        nombreRespuestaAEliminar = "cOpcionesresultado72(Clone)";
                    break;
                    case 73:
                        nombreRespuestaAEliminar = "cOpcionesresultado73(Clone)";
                    break;
                    case 74:
                        nombreRespuestaAEliminar = "cOpcionesresultado74(Clone)";
                    break;
                    case 75:
                        nombreRespuestaAEliminar = "cOpcionesresultado75(Clone)";
                    break;
                    case 76:
                        nombreRespuestaAEliminar = "cOpcionesresultado76(Clone)";
                    break;
                    case 77:
                        nombreRespuestaAEliminar = "cOpcionesresultado77(Clone)";
                    break;
                    case 78:
                        nombreRespuestaAEliminar = "cOpcionesresultado78(Clone)";
                    break;
                    case 79:
                        nombreRespuestaAEliminar = "cOpcionesresultado79(Clone)";
                    break;
                    case 80:
                        nombreRespuestaAEliminar = "cOpcionesresultado80(Clone)";
                    break;
                    case 81:
                        nombreRespuestaAEliminar = "cOpcionesresultado81(Clone)";
                    break;
                    case 82:
                        nombreRespuestaAEliminar = "cOpcionesresultado82(Clone)";
                    break;
                    case 83:
                        nombreRespuestaAEliminar = "cOpcionesresultado83(Clone)";
                    break;
                    case 84:
                        nombreRespuestaAEliminar = "cOpcionesresultado84(Clone)";
                    break;
                    case 85:
                        nombreRespuestaAEliminar = "cOpcionesresultado85(Clone)";
                    break;
                    case 86:
                        nombreRespuestaAEliminar = "cOpcionesresultado86(Clone)";
                    break;
                    case 87:
                        nombreRespuestaAEliminar = "cOpcionesresultado87(Clone)";
                    break;
                    case 88:
                        nombreRespuestaAEliminar = "cOpcionesresultado88(Clone)";
                    break;
                    case 89:
                        nombreRespuestaAEliminar = "cOpcionesresultado89(Clone)";
                    break;
                    case 90:
                        nombreRespuestaAEliminar = "cOpcionesresultado90(Clone)";
                    break;
                    case 91:
                        nombreRespuestaAEliminar = "cOpcionesresultado91(Clone)";
                    break;
                    case 92:
                        nombreRespuestaAEliminar = "cOpcionesresultado92(Clone)";
                    break;
                    case 93:
                        nombreRespuestaAEliminar = "cOpcionesresultado93(Clone)";
                    break;
                    case 94:
                        nombreRespuestaAEliminar = "cOpcionesresultado94(Clone)";
                    break;
                    case 95:
                        nombreRespuestaAEliminar = "cOpcionesresultado95(Clone)";
                    break;
                    case 96:
                        nombreRespuestaAEliminar = "cOpcionesresultado96(Clone)";
                    break;
                    case 97:
                        nombreRespuestaAEliminar = "cOpcionesresultado97(Clone)";
                    break;
                    case 98:
                        nombreRespuestaAEliminar = "cOpcionesresultado98(Clone)";
                    break;
                    case 99:
                        nombreRespuestaAEliminar = "cOpcionesresultado99(Clone)";
                    break;
                    // 10 × 10 picks the highest mapped name in this scheme as well. Products of
                    // 101 or more match no case here.
                    case 100:
                        nombreRespuestaAEliminar = "cOpcionesresultado100(Clone)";
                    break;
                }
            }
            // GameObject.Find matches the exact name and only finds active objects, so an inactive
            // target comes back as null. The scene is scanned on each call, but calls only reach
            // this point after a wrong answer.
            GameObject respuestaObjeto = GameObject.Find(nombreRespuestaAEliminar);

            // Covers a target that a previous wrong answer has already removed, or one that does
            // not exist in this scene. Repeated misses then change nothing.
            if (respuestaObjeto != null) {
                // Destroy takes effect at the end of the current frame. Until then, the object
                // still exists, and another Find in the same frame can still return it.
                Destroy(respuestaObjeto);
            }
        }
    }
}
