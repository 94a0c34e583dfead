/// <summary>
/// Enemigo volador 1 (etiqueta "enemigo1"); su arma es cCreacionBalasEnemigos1.
/// </summary>
public class cEnemigo1Volador : cEnemigoVolador
{
    public static cEnemigo1Volador instance;

    private void Awake()
    {
        instance = this;
        prepararEnemigo();
    }
}
