/// <summary>
/// Enemigo volador 3 (etiqueta "enemigo3"); su arma es cCreacionBalasEnemigos3.
/// </summary>
public class cEnemigo3Volador : cEnemigoVolador
{
    public static cEnemigo3Volador instance;

    private void Awake()
    {
        instance = this;
        prepararEnemigo();
    }
}
