namespace ControlaBases.Interfaces
{
    /// <summary>
    /// Contract that views follow to set up their controls.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Inicia os componentes de uma view
        /// </summary>
        void IniciarComponentes();
    }
}
