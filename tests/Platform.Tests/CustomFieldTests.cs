using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// A custom field's properties as the custom field screen changes them through the user's
    /// service delegate.
    /// </summary>
    [Collection("Platform")]
    public class CustomFieldTests
    {
        private readonly ServiceDelegate connection;

        public CustomFieldTests()
        {
            connection = new ServiceDelegate();
            connection.Principal = PlatformProgram.SignIn("marek.olsen@northbank.example");
        }

        [Fact]
        public void DefaultValueOfAFieldWithoutRolePermissionsIsUpdated()
        {
            CustomField field = new CustomField();
            field.online();
            field.register(ObjectRegistry.getInstance().NextRegionId);
            UpdateCustomFieldDefaultValueAction action = new UpdateCustomFieldDefaultValueAction(field.Id);
            action.DefaultValue = " EMEA ";

            InvocationResult result = connection.invoke(action);

            Assert.Equal(Response.Success, ((WSBResponse)result.ReturnValue).MainResponse);
            Assert.Equal("EMEA", field.DefaultValue);
            Assert.True(field.hasStatus(ChangeStatus.Updated));
        }
    }
}
