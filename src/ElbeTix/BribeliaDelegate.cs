/*
 * Declares a parameterless delegate type named Unzip that returns void.
 */
namespace ElbeTix
{
    public delegate void Unzip();    
}
