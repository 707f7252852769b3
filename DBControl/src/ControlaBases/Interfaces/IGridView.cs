namespace ControlaBases.Interfaces
{
    /// <summary>
    /// Interface para uma view que terá uma grid e mais parametros
    /// </summary>
    public interface IGridView<T>
    {
        /// <summary>
        /// Preparar Grid
        /// </summary>
        void PrepararGrid();

        /// <summary>
        /// Item selecionado na grid
        /// </summary>
        /// <returns></returns>
        T ItemSelecionado();
    }

}
