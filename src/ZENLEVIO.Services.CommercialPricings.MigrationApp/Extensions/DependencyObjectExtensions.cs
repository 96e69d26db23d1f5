/*
 * Walks the WPF visual tree through VisualTreeHelper. One method collects every descendant of a
 * given type, one climbs parents until it reaches an ancestor of a type, and one searches
 * descendants for a FrameworkElement by name. Only visual-tree children are visited.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Extensions
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Starts the recursion with a new list. The root itself is never included, and matches
        /// come in pre-order, so a child appears before its own children.
        /// </summary>
        public static List<DependencyObject> GetVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
            => GetVisualChildren<T>(dependencyObject, new List<DependencyObject>());

        /// <summary>
        /// Adds matches to the shared list and returns that same list. A null node adds nothing.
        /// </summary>
        private static List<DependencyObject> GetVisualChildren<T>(DependencyObject depObj, List<DependencyObject> items) where T : DependencyObject
        {
            if (depObj is not null)
            {
                var childCount = VisualTreeHelper.GetChildrenCount(depObj);
                for (int i = 0; i < childCount; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                    // A match does not stop the descent, so the matching descendants of a matched
                    // element are collected too.
                    if (child is not null && child is T t)
                    {
                        items.Add(t);
                    }

                    GetVisualChildren<T>(child, items);
                }
            }

            return items;
        }

        /// <summary>
        /// Includes source itself, so a source that already is a T is returned unchanged. If no
        /// ancestor matches, the result is default (null for reference types).
        /// </summary>
        public static T VisualUpwardSearch<T>(this DependencyObject source)
        {
            while (source is not null && source is not T)
            {
                source = VisualTreeHelper.GetParent(source);
            }

            // The cast goes through object because T has no constraint.
            return source is not null ? (T)(object)source : default;
        }

        /// <summary>
        /// Depth-first search that returns the first descendant whose Name equals name. The name
        /// decides the match and the result is then cast to T, so callers must ask for the
        /// element's actual type or one of its bases.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject dependencyObject, string name)
        {
            var childCount = VisualTreeHelper.GetChildrenCount(dependencyObject);
            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);

                if (child is FrameworkElement frameworkElement)
                {
                    if (frameworkElement.Name == name)
                    {
                        return (T)(object)frameworkElement;
                    }
                }

                // Results return as soon as one branch finds a match, so an earlier sibling
                // subtree wins over a later one.
                if (VisualTreeHelper.GetChildrenCount(child) > 0)
                {
                    T element = child.FindVisualChild<T>(name);

                    if (element != null)
                    {
                        return element;
                    }
                }
            }

            return default;
        }
    }
}
