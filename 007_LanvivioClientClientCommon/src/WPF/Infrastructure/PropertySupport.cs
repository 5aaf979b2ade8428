using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Lanvivio.Client.ClientCommon.WPF.Infrastructure
{
    /// <summary>
    ///     Reads the name of a property from a lambda such as () => this.Name
    /// </summary>
    public static class PropertySupport
    {
        /// <summary>
        ///     Extracts the property name from a property expression
        /// </summary>
        /// <typeparam name="T">Property type</typeparam>
        /// <param name="propertyExpression">Expression naming the property</param>
        /// <returns>The name of the property</returns>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression is not a member access expression.", "propertyExpression");
            }

            var property = memberExpression.Member as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("The member access expression does not access a property.", "propertyExpression");
            }

            return memberExpression.Member.Name;
        }
    }
}
