/// <summary>
/// Enemigo volador 2 (etiqueta "enemigo2"); su arma es cCreacionBalasEnemigos2.
/// </summary>
public class cEnemigo2Volador : cEnemigoVolador
{
    public static cEnemigo2Volador instance;

    private void Awake()
    {
        instance = this;
        prepararEnemigo();
    }
}
