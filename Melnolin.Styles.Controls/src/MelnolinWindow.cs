/*
 * Adds nothing to Window; it only gives the type a name of its own.
 */
using System.Windows;

namespace Melnolin.Styles.Controls
{
    public class MelnolinWindow : Window
    {
    }
}
