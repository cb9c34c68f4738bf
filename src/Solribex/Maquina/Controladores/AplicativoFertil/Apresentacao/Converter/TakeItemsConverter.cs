using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized; // <<< Necessário para NotifyCollectionChangedEventHandler e NotifyCollectionChangedEventArgs
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Avalonia.Data.Converters;


namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter
{
    /// <summary>
    /// Converte uma IEnumerable (ex: ObservableCollection<T>) para retornar apenas os primeiros N itens.
    /// </summary>
    public class TakeItemsConverter : IValueConverter
    {
        // The live copy made for each source and count.
        private readonly ConditionalWeakTable<INotifyCollectionChanged, Dictionary<int, ObservableCollection<object>>> copiasVivas = new();

        /// <summary>
        /// Aplica o filtro Take(N) à coleção.
        /// </summary>
        /// <param name="value">A coleção original (IEnumerable).</param>
        /// <param name="targetType">O tipo de destino (deve ser IEnumerable).</param>
        /// <param name="parameter">O número de itens a serem retornados, passado como string (ex: "4").</param>
        /// <param name="culture">A cultura atual.</param>
        /// <returns>Uma nova IEnumerable contendo apenas os N primeiros itens.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // 1. Tenta converter a coleção de entrada para uma interface IEnumerable genérica
            // Usamos IEnumerable (não IEnumerable<object>) para compatibilidade com ObservableCollection<T>
            if (value is not IEnumerable source)
                return value; // Retorna o valor original se não for enumerável

            // 2. Lê o número de itens a pegar
            if (!int.TryParse(parameter?.ToString(), out int count) || count <= 0)
                return value; // Retorna o valor original se o parâmetro for inválido

            // Monta (ou remonta) a coleção retornada: ObservableCollection quando possível
            if (source is INotifyCollectionChanged incc)
            {
                var copiasDaFonte = copiasVivas.GetOrCreateValue(incc);
                if (copiasDaFonte.TryGetValue(count, out var existente))
                    return existente;

                // The initial snapshot must be taken before subscribing so the view gets items
                // immediately.
                var initial = source.Cast<object>().Take(count).ToList();
                var result = new ObservableCollection<object>(initial);

                NotifyCollectionChangedEventHandler handler = null!;
                // On any change the whole list is rebuilt from the first N source items, so
                // inserts, removes and moves beyond position N all stay consistent at the cost of
                // a full refresh.
                handler = (s, e) =>
                {
                    try
                    {
                        var fresh = source.Cast<object>().Take(count).ToList();
                        // Clear then re-adding raises a Reset followed by one Add per item, so
                        // bound views redraw the whole list.
                        result.Clear();
                        foreach (var item in fresh)
                            result.Add(item);
                    }
                    catch
                    {
                        // ignore errors to avoid crashing UI thread
                    }
                };

                // One handler per source and count: a binding that converts the same source
                // again gets this copy back instead of adding another subscription.
                incc.CollectionChanged += handler;
                copiasDaFonte[count] = result;
                return result;
            }

            // 3. Aplica Take(N) e retorna uma lista simples (snapshot)
            return source.Cast<object>().Take(count).ToList();
        }

        /// <summary>
        /// Devolve o valor recebido sem conversão.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Returns the trimmed list unchanged, not the original collection.
            return value;
        }
    }
}
