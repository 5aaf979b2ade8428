using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// A client action reaches the platform through the user's service delegate, which finds the
    /// addressed object in the registry and runs the handler registered for the action's type.
    /// </summary>
    [Collection("Platform")]
    public class ActionDispatchTests
    {
        private readonly User user;
        private readonly ServiceDelegate connection;

        public ActionDispatchTests()
        {
            user = PlatformProgram.SignIn("marek.olsen@northbank.example");
            connection = new ServiceDelegate();
            connection.Principal = user;
        }

        private static DealGroup RegisteredDealGroup(long region)
        {
            DealGroup dealGroup = new DealGroup();
            dealGroup.online();
            dealGroup.register(region);
            return dealGroup;
        }

        [Fact]
        public void ActionRunsOnTheObjectItIsAddressedTo()
        {
            long region = ObjectRegistry.getInstance().NextRegionId;
            DealGroup first = RegisteredDealGroup(region);
            DealGroup second = RegisteredDealGroup(region);
            DealGroupActionSynchronizeCommentary action = new DealGroupActionSynchronizeCommentary(second.Id);
            action.DMSCommentary = new DMSCommentary { Subject = "Pricing", Comment = "Margin flex agreed at 25bp." };

            InvocationResult result = connection.invoke(action);

            Assert.IsType<WSBResponse>(result.ReturnValue);
            Assert.Null(first.CommentaryList);
            Commentary added = Assert.Single(second.CommentaryList);
            Assert.Equal("Pricing", added.CommentaryDetails.Subject);
            Assert.Same(second, ObjectRegistry.getInstance().find(second.Id));
        }

        [Fact]
        public void ActionWithoutAHandlerFailsOnTheCallersThread()
        {
            DealGroup dealGroup = RegisteredDealGroup(ObjectRegistry.getInstance().NextRegionId);

            // A deal group has no handler for a user action; the failure on the worker thread is
            // handed back to the caller as an application exception.
            Assert.Throws<WSBCommunicationException>(() => connection.invoke(new UserActionGetId(dealGroup.Id)));
        }

        [Fact]
        public void ChangedObjectsComeBackToTheClientAsProxies()
        {
            DealGroup dealGroup = RegisteredDealGroup(ObjectRegistry.getInstance().NextRegionId);
            ContentActionSetSelectedForCloning action = new ContentActionSetSelectedForCloning(dealGroup.Id);
            action.Selected = true;

            InvocationResult result = connection.invoke(action);

            Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy proxy = Assert.Single(result.DirtyObjects);
            Assert.Equal(dealGroup.Id, proxy.Id);
            Assert.True(dealGroup.IsSelectedForClone);
        }

        [Fact]
        public void ArrayOfValuesIsHandedBackAsItIs()
        {
            byte[] splashImage = { 0x89, 0x50, 0x4E, 0x47 };

            Assert.Same(splashImage, ProxyConverter.ConvertSingle(splashImage));
        }

        [Fact]
        public void ArrayTypedByTheObjectsInterfaceComesBackAsProxiesOfThatInterface()
        {
            DealGroup dealGroup = RegisteredDealGroup(ObjectRegistry.getInstance().NextRegionId);
            IDealGroup[] dealGroups = { dealGroup };

            IDealGroup[] proxies = Assert.IsType<IDealGroup[]>(ProxyConverter.ConvertSingle(dealGroups));

            Assert.Equal(dealGroup.Id, Assert.IsType<DealGroupProxy>(Assert.Single(proxies)).Id);
        }
    }
}
