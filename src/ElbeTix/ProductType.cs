namespace ElbeTix
{
    /// <summary>
    /// the edition of the product: its own or IBM's
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// Members take values in declaration order, so the first is 0 and the default.
        /// </summary>
        GaldaLor,
        IBM
    }
}
