// The enemies, hazards and the player's helpers of the level scenes, added by the table builders
// once the level's own objects stand. Each script is placed as its folder suggests: the tablaDel1
// and tablaDel2 skeletons, the first flying enemy and the moving platform in tablaDel2; the
// 7_caballeros knights, the other flying enemies and the clouds in tablaDel3; the tablaDel9 boss in
// tablaDel7..9 (the player's stomps and snowballs reach enemigoFinal.instance, so its copies
// cEnemigoFinal and cEnemigoFinal1 stand in no scene).
// An enemy is a group (what the snowball, the attack from above and the thaw switch off and on)
// holding the body that carries the script and the tag, and its limits or patrol points.
using System;
using UnityEngine;
using UnityEngine.AI;

namespace Ejemplo
{
    public static partial class Escenas
    {
        /// <summary>
        /// Needs an object tagged "jugador" that carries a jugadorControlador.
        /// FindGameObjectWithTag returns null when there is none, and the helpers below then throw.
        /// </summary>
        static partial void PonerEnemigos(string escena)
        {
            GameObject jugador = GameObject.FindGameObjectWithTag("jugador");
            // The player's helpers are added in every level scene, before the per-scene enemies.
            Enemigos.AyudantesDelJugador(jugador);
            switch (escena)
            {
                case "tablaDel2":
                    // A walker at x = 20 patrols between its limits at x = 17 and x = 23.
                    var esqueleto = Enemigos.Caminante(typeof(enemigoEsqueleto), "enemigoEsqueleto", 20, 0);
                    // The attack trigger is a child of the skeleton's body, so it moves with it.
                    Enemigos.Gatillo(Objeto("ataqueEsqueleto", esqueleto)).AddComponent<esqueletoAtacaJugador>().fuerzaRebote = 5;
                    Enemigos.Caminante(typeof(enemigoEsqueleto1_1), "enemigoEsqueleto", 40, 0);
                    Enemigos.Caminante(typeof(enemigoEsqueleto1_2), "enemigoEsqueleto", 60, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador1_2), jugador, 80, 0);
                    Enemigos.Volador(typeof(cEnemigo1Volador), typeof(cCreacionBalasEnemigos1), typeof(disparoEnemigo), "enemigo1", 12, 4);
                    Enemigos.Gatillo(Objeto("pinchos"), 30, 0).AddComponent<quitarVidasJugador>();
                    var plataforma = Objeto("plataformaMovil").AddComponent<plataformaMovil>();
                    plataforma.velocidadMovinmiento = 2;
                    // The platform child carries the "plataformaMovil" tag and starts on its first
                    // point (50, 2). The second point is 8 units to the right.
                    plataforma.plataforma = Enemigos.Gatillo(Objeto("plataforma", plataforma.gameObject, "plataformaMovil"), 50, 2).transform;
                    plataforma.puntosMovimientoPlataforma = new[] { Enemigos.Punto("puntoPlataforma1", plataforma.gameObject, 50, 2), Enemigos.Punto("puntoPlataforma2", plataforma.gameObject, 58, 2) };
                    break;
                case "tablaDel3":
                    Enemigos.Caminante(typeof(cEnemigoEsqueleto), "enemigoEsqueleto", 20, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador), jugador, 40, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador2), jugador, 60, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador2_1), jugador, 80, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador2_2), jugador, 100, 0);
                    Enemigos.Vigilante(typeof(enemigoControlador3), jugador, 120, 0);
                    Enemigos.Volador(typeof(cEnemigo2Volador), typeof(cCreacionBalasEnemigos2), typeof(disparoEnemigo), "enemigo2", 30, 4);
                    Enemigos.Volador(typeof(cEnemigo3Volador), typeof(cCreacionBalasEnemigos3), typeof(disparoTornado), "enemigo3", 70, 4);
                    // The "bala" tag is what marks this object as an enemy shot.
                    Enemigos.Gatillo(Objeto("disparoEnemigo2", null, "bala"), 90, 1).AddComponent<disparoEnemigo2>();
                    // the enemy that follows its child up and down
                    GameObject enemigo4 = Objeto("cEnemigo4SegirObjHijo");
                    enemigo4.transform.position = new Vector3(110, 3, 0);
                    enemigo4.AddComponent<Rigidbody2D>();
                    var seguir = enemigo4.AddComponent<cEnemigo4SegirObjHijo>();
                    // The enemy is its own parent object, and its child is created under it.
                    seguir.objetoPadre = enemigo4;
                    seguir.objdetoHijo = Objeto("hijoEnemigo4", enemigo4);
                    // the clouds that drift across the sky
                    var nubes = Objeto("desplazarObjetos").AddComponent<desplazarObjetos>();
                    nubes.tipoObjetoEnReferencia = "nube";
                    nubes.objetos = new[] { Anfitrion.Prefab("nube") };
                    // The tag is set on the prefab so every copy carries "nube", the same value
                    // given to tipoObjetoEnReferencia.
                    nubes.objetos[0].tag = "nube";
                    // Camera.main looks for an enabled camera tagged "MainCamera". One is added
                    // only when none exists, so a scene camera is never duplicated.
                    if (Camera.main == null) Objeto("Main Camera", null, "MainCamera").AddComponent<Camera>();
                    break;
                // All three boss scenes share one builder.
                case "tablaDel7": case "tablaDel8": case "tablaDel9": Enemigos.Jefe(); break;
            }
        }

        /// <summary>
        /// Positions are world coordinates with z = 0. Every collider made here is a trigger.
        /// </summary>
        static class Enemigos
        {
            // The robot ball and its snowballs, the attack zone under the player's feet and the
            // player's crouching force field.
            public static void AyudantesDelJugador(GameObject jugador)
            {
                var jc = jugador.GetComponent<jugadorControlador>();
                var bola = jugador.GetComponentInChildren<bolaRobotControlador>();
                // A bolaRobot already under the player is reused, and only its settings are
                // overwritten.
                if (bola == null) bola = Objeto("bolaRobot", jugador).AddComponent<bolaRobotControlador>();
                bola.velocidadBala = 8;
                bola.tiempoVidaBala = 2;
                // A snowball prefab the scene already set is kept. Only a missing one is fetched
                // by name.
                if (bola.bolaDeNievePrefab == null) bola.bolaDeNievePrefab = Anfitrion.Prefab("bolaDeNieve");
                Gatillo(bola.bolaDeNievePrefab).tag = "bolaDeNieve";
                var nieve = bola.bolaDeNievePrefab.GetComponent<disparoBolaRobot>();
                if (nieve == null) nieve = bola.bolaDeNievePrefab.AddComponent<disparoBolaRobot>();
                nieve.explosion1 = Efecto("explosionBolaDeNieve");
                nieve.enemigosCongelados = new[]
                {
                    Bloque(typeof(enemigo1Congelado), "BloqueDeHieloEnemigo1"), Bloque(typeof(enemigo2Congelado), "BloqueDeHieloEnemigo2"),
                    Bloque(typeof(enemigo3Congelado), "BloqueDeHieloEnemigo3"), Bloque(typeof(enemigoEsqueletoCongelado), "BloqueDeHieloEnemigoEsqueleto"),
                };
                var ataque = Gatillo(Objeto("zonaAtaqueJugador", jugador)).AddComponent<zonaAtaqueJugador>();
                ataque.efectoDeMuerte = Efecto("efectoDeMuerte");
                ataque.explosion1 = Efecto("explosion");
                ataque.coleccionable = Anfitrion.Prefab("moneda");
                // jc.campoDeFuerzaJugador must already be set on the player's controller, or this
                // throws.
                Gatillo(jc.campoDeFuerzaJugador).AddComponent<campoEnergiaJugador>().efectoExplosion = Efecto("explosionCampoDeEnergia");
            }

            // The frozen enemy: an ice block where the enemy comes back when it thaws.
            static GameObject Bloque(Type congelado, string tag)
            {
                GameObject bloque = Gatillo(Anfitrion.Prefab(tag));
                bloque.tag = tag;
                // dynamic binds the members at run time. A frozen type that lacks these fields
                // throws RuntimeBinderException here rather than failing to compile.
                dynamic c = bloque.AddComponent(congelado);
                // The block records itself as the place where the enemy reappears.
                c.ubicacionEnemigoCongelado = bloque;
                c.tiempoEnReaparecerEnemigo = 3;
                return bloque;
            }

            // An effect that goes away by itself.
            static GameObject Efecto(string nombre)
            {
                GameObject efecto = Anfitrion.Prefab(nombre);
                efecto.AddComponent<destruirObjetos>().tiempoDeVidaObjeto = 0.5f;
                return efecto;
            }

            /// <summary>
            /// An existing Collider2D of any shape is kept and only made a trigger. A BoxCollider2D
            /// is added only when there is none.
            /// </summary>
            public static GameObject Gatillo(GameObject g)
            {
                Collider2D colisionador = g.GetComponent<Collider2D>();
                if (colisionador == null) colisionador = g.AddComponent<BoxCollider2D>();
                colisionador.isTrigger = true;
                return g;
            }

            public static GameObject Gatillo(GameObject g, float x, float y)
            {
                // The world position is set first, then the collider is made a trigger.
                g.transform.position = new Vector3(x, y, 0);
                return Gatillo(g);
            }

            public static Transform Punto(string nombre, GameObject padre, float x, float y)
            {
                GameObject p = Objeto(nombre, padre);
                // The position is in world space, so the parent's placement does not offset the
                // point.
                p.transform.position = new Vector3(x, y, 0);
                return p.transform;
            }

            // The enemy's group and its body (the script, the tag, the sprite and the collider).
            static GameObject Cuerpo(Type script, string tag, float x, float y, out GameObject grupo)
            {
                // The group is named after the script, for example "enemigoEsqueleto_grupo", and
                // is what gets switched off and on.
                grupo = Objeto(script.Name + "_grupo");
                grupo.transform.position = new Vector3(x, y, 0);
                // The body starts at the same world position as its group.
                GameObject cuerpo = Gatillo(Objeto(script.Name, grupo, tag), x, y);
                cuerpo.AddComponent<SpriteRenderer>();
                cuerpo.AddComponent<Animator>();
                return cuerpo;
            }

            // An enemy that walks between two limits.
            public static GameObject Caminante(Type script, string tag, float x, float y)
            {
                GameObject cuerpo = Cuerpo(script, tag, x, y, out GameObject grupo);
                cuerpo.AddComponent<Rigidbody2D>();
                dynamic c = cuerpo.AddComponent(script);
                c.velocidadDeDesplazamiento = 2f;
                // The limits are 3 units to each side of the start, for example 17 and 23 for x =
                // 20. They belong to the group, not the body, so they stay put while the body
                // walks.
                c.limiteIzquierdo = Punto("limiteIzquierdo", grupo, x - 3, y);
                c.limiteDerecho = Punto("limiteDerecho", grupo, x + 3, y);
                // Only scripts that declare a public field named tiempoDeMovimiento also get the
                // move and wait times.
                if (script.GetField("tiempoDeMovimiento") != null) { c.tiempoDeMovimiento = 3f; c.tiempoDeEspera = 1f; }
                return cuerpo;
            }

            // A flying enemy and its gun, which shoots where the enemy looks.
            public static void Volador(Type script, Type arma, Type bala, string tag, float x, float y)
            {
                // A flier reuses the walker setup, so it gets a Rigidbody2D and limits 3 units to
                // each side.
                GameObject cuerpo = Caminante(script, tag, x, y);
                // The bullet prefab is looked up as "bala" plus the script name, for example
                // "balacEnemigo1Volador".
                GameObject disparo = Gatillo(Anfitrion.Prefab("bala" + script.Name));
                disparo.tag = "bala";
                disparo.AddComponent(bala);
                dynamic c = Objeto("arma", cuerpo).AddComponent(arma);
                c.quienDisparaLaBala = cuerpo;
                c.balaPrefab = new[] { disparo };
                c.velocidadBala = 4f;
                c.tiempoEntreBalas = 2f;
                c.tiempoVidaBala = 3f;
            }

            // A knight that walks its patrol points on the NavMesh and chases the player when near.
            public static void Vigilante(Type script, GameObject jugador, float x, float y)
            {
                // Knights always carry the "enemigoEsqueleto" tag, whatever their script.
                GameObject cuerpo = Cuerpo(script, "enemigoEsqueleto", x, y, out GameObject grupo);
                // The agent moves only on a NavMesh.
                cuerpo.AddComponent<NavMeshAgent>().speed = 2;
                dynamic c = cuerpo.AddComponent(script);
                c.distanciaDetectarJugador = 3;
                c.jugador = jugador.transform;
                // The patrol points sit 3 units to each side of the start and belong to the group.
                c.puntosPatrullaje = new[] { Punto("puntoPatrullaje1", grupo, x - 3, y), Punto("puntoPatrullaje2", grupo, x + 3, y) };
            }

            // The boss, hidden until the player reaches its trigger, with its bombs (eggs) and the
            // force field that the snowballs must break before it can be hurt.
            public static void Jefe()
            {
                // The boss starts at x = 150 and walks between limits 5 units to each side (145
                // and 155).
                GameObject cuerpo = Cuerpo(typeof(enemigoFinal), "enemigoFinal", 150, 0, out GameObject grupo);
                cuerpo.AddComponent<Rigidbody2D>();
                var c = cuerpo.AddComponent<enemigoFinal>();
                c.velocidadDeDesplazamiento = 2f;
                c.tiempoDeMovimiento = 3f;
                c.tiempoDeEspera = 1f;
                c.vidasTotales = 5;
                c.limiteIzquierdo = Punto("limiteIzquierdo", grupo, 145, 0);
                c.limiteDerecho = Punto("limiteDerecho", grupo, 155, 0);
                // One life image per life, matching vidasTotales = 5.
                c.imagenesVidasEnemigo = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
                c.efectoDeMuerte = Efecto("efectoDeMuerteEnemigoFinal");
                c.puenteFinal = Objeto("puenteFinal");
                // The bridge starts hidden.
                c.puenteFinal.SetActive(false);
                c.objetoImagenesVidasEnemigo = Objeto("vidasEnemigoFinal", grupo).AddComponent<SpriteRenderer>();
                Objeto("posicionEnemigoFinal", cuerpo).AddComponent<cEnemigoFinalMofificarPosicion>().objetoPadre = grupo;
                var bombas = Objeto("crearBombasEnemigoFinal", grupo).AddComponent<crearBombasEnemigoFinal>();
                bombas.quienColocaLaBomba = cuerpo;
                bombas.tiempoVidaBomba = 2;
                bombas.bombaPrefab = new[] { Gatillo(Anfitrion.Prefab("huevo")) };
                bombas.bombaPrefab[0].AddComponent<huevoAtacaJugador>().fuerzaRebote = 5;
                bombas.efectoExplosionBomba = Anfitrion.Prefab("explosionHuevo");
                Gatillo(Objeto("campoDeFuerza", grupo), 150, 0).AddComponent<campoDeFuerza>().resistenciaTotalCampoDeFuerza = 3;
                // The trigger stands at x = 135, 15 units before the boss, and holds the hidden
                // group to switch on.
                Gatillo(Objeto("activarEnemigoFinal"), 135, 0).AddComponent<habilitarEnemigoFinal>().enemigoFinal = grupo;
                // The group is switched off last. The scripts were added while it was active, so
                // their Awake has already run (crearBombasEnemigoFinal.instance is set) while the
                // boss stays hidden.
                grupo.SetActive(false);
            }
        }
    }
}
