/*
 * Markup extension that builds a one-way MultiBinding feeding ResourceStringValueConverter, so the
 * displayed text updates when the key binding or any argument binding changes. The key is either
 * fixed through Key or supplied by KeyBinding, which takes precedence. Child bindings in Bindings
 * become the format arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using System.Windows.Data;
namespace Melnolin.Internationalization;

/// <summary>
/// Child elements written inside the extension in XAML go into Bindings.
/// </summary>
[ContentProperty(nameof(Bindings))]
[ExcludeFromCodeCoverage]
public sealed class Translate : System.Windows.Markup.MarkupExtension
{
    #region Properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Collection<BindingBase> Bindings { get; } = new();

    public BindingBase? KeyBinding { get; set; }


    [System.Windows.Markup.ConstructorArgument("key")]
    public string? Key { get; set; }

    public bool ExpandArguments { get; set; }

    #endregion

    #region Constructors

    public Translate()
    {
    }

    public Translate(string key)
    {
        Key = key;
    }

    #endregion

    #region Implementation of MarkupExtension

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // UseKeyBinding records whether a key binding exists, so the converter knows to read the
        // key from values[0].
        MultiBinding binding = new()
        {
            Converter = ResourceStringValueConverter.Instance,
            ConverterParameter =
                new ResourceStringParameters()
                {
                    Key             = Key,
                    UseKeyBinding   = KeyBinding != null,
                    ExpandArguments = ExpandArguments
                },
            Mode = BindingMode.OneWay,
        };

        if (KeyBinding != null)
        {
            // Must be added before the argument bindings, because the converter relies on this
            // order.
            binding.Bindings.Add(KeyBinding);
        }

        if (Bindings is {Count: > 0})
        {
            foreach (var bindingBase in Bindings)
            {
                binding.Bindings.Add(bindingBase);
            }
        }

        return binding.ProvideValue(serviceProvider);
    }

    #endregion
}
