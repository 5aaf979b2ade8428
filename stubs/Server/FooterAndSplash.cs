// Stands in for the remote content server's workspace footer and agreement (splash) page calls, with their images.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class FooterAndSplash : Service
    {
        private const int TextPositions = 3;
        private const int ImagePositions = 5;

        public FooterAndSplash(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/footer", Footers);
            router.Add("POST", "/workspaces/footer", CreateFooterTexts);
            router.Add("PUT", "/workspaces/footer", UpdateFooterTexts);
            router.Add("DELETE", "/workspaces/footer", DeleteFooterTexts);
            router.Add("POST", "/workspaces/footer/footerImage", CreateFooterImage);
            router.Add("PUT", "/workspaces/footer/footerImage", UpdateFooterImage);
            router.Add("DELETE", "/workspaces/footer/footerImage", DeleteFooterImage);
            router.Add("GET", "/workspaces/file", FooterImageFile);
            router.Add("GET", "/workspaces/splash", SplashPage);
            router.Add("PUT", "/workspaces/splash", UpdateSplashPage);
            router.Add("GET", "/workspaces/splashImage", SplashImage);
        }

        private Workspace Participating(ServerCall call)
        {
            Logon logon = Caller(call);
            return logon != null ? CallerWorkspace(call, logon) : null;
        }

        private Workspace Managing(ServerCall call)
        {
            Logon logon = Caller(call);
            Workspace workspace = logon != null ? CallerWorkspace(call, logon) : null;
            return workspace != null && RequireManager(call, workspace, logon) ? workspace : null;
        }

        private void Footers(ServerCall call)
        {
            Workspace workspace = Participating(call);
            if (workspace == null)
            {
                return;
            }
            ArcReply.WorkspaceFooterGetResponse reply = new ArcReply.WorkspaceFooterGetResponse();
            reply.WorkspaceFooter = workspace.Footers.OrderBy(f => f.FooterType).ThenBy(f => f.OrderNo).Select(f => new ArcReply.WorkspaceFooter
            {
                FooterId = f.Id.ToString(),
                FooterType = f.FooterType,
                FooterOrderNo = f.OrderNo.ToString(),
                FooterName = f.Name,
                FooterURL = f.Url,
                ImageId = f.FooterType == "IMAGE" ? f.ImageId.ToString() : null,
                ImageName = f.FooterType == "IMAGE" ? f.ImageName : null
            }).ToArray();
            Ok(call, reply);
        }

        private CommRequest.WorkspaceFooterTextRequest ReadTexts(ServerCall call)
        {
            CommRequest.WorkspaceFooterTextRequest request = Replies.Read<CommRequest.WorkspaceFooterTextRequest>(call["xml"]);
            if (request == null || request.WorkspaceFooterText == null)
            {
                Fail(call, "400", "1-2-9-1", "The footer text request could not be read.");
                return null;
            }
            return request;
        }

        private static int Position(string orderNo, int positions)
        {
            int order;
            return int.TryParse(orderNo, out order) && order >= 1 && order <= positions ? order : 0;
        }

        /// <summary>
        /// New footer texts, each at a free position from 1 to 3.
        /// </summary>
        private void CreateFooterTexts(ServerCall call)
        {
            Workspace workspace = Managing(call);
            CommRequest.WorkspaceFooterTextRequest request = workspace != null ? ReadTexts(call) : null;
            if (request == null)
            {
                return;
            }
            List<CommRequest.WorkspaceFooterText> asked = request.WorkspaceFooterText.Where(t => t != null).ToList();
            foreach (CommRequest.WorkspaceFooterText text in asked)
            {
                int order = Position(text.FooterOrderNo, TextPositions);
                if (order == 0 || workspace.Footers.Any(f => f.FooterType == "TEXT" && f.OrderNo == order) || asked.Count(t => t.FooterOrderNo == text.FooterOrderNo) > 1)
                {
                    Fail(call, "400", "1-2-9-2", "Footer text position " + text.FooterOrderNo + " is not free.");
                    return;
                }
            }
            foreach (CommRequest.WorkspaceFooterText text in asked)
            {
                workspace.Footers.Add(new Footer { Id = Store.NewId(), FooterType = "TEXT", OrderNo = Position(text.FooterOrderNo, TextPositions), Name = text.FooterText ?? "", Url = text.FooterURL ?? "" });
            }
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        private void UpdateFooterTexts(ServerCall call)
        {
            Workspace workspace = Managing(call);
            CommRequest.WorkspaceFooterTextRequest request = workspace != null ? ReadTexts(call) : null;
            if (request == null)
            {
                return;
            }
            foreach (CommRequest.WorkspaceFooterText text in request.WorkspaceFooterText)
            {
                Footer footer = workspace.Footers.FirstOrDefault(f => f.FooterType == "TEXT" && f.Id == ToLong(text.FooterId));
                int order = Position(text.FooterOrderNo, TextPositions);
                if (footer == null || order == 0)
                {
                    Fail(call, footer == null ? "404" : "400", "1-2-9-3", "Footer text " + text.FooterId + " does not exist or its position is wrong.");
                    return;
                }
            }
            foreach (CommRequest.WorkspaceFooterText text in request.WorkspaceFooterText)
            {
                Footer footer = workspace.Footers.First(f => f.FooterType == "TEXT" && f.Id == ToLong(text.FooterId));
                footer.OrderNo = Position(text.FooterOrderNo, TextPositions);
                footer.Name = text.FooterText ?? "";
                footer.Url = text.FooterURL ?? "";
            }
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        private void DeleteFooterTexts(ServerCall call)
        {
            Workspace workspace = Managing(call);
            CommRequest.WorkspaceFooterTextRequest request = workspace != null ? ReadTexts(call) : null;
            if (request == null)
            {
                return;
            }
            HashSet<long> ids = new HashSet<long>(request.WorkspaceFooterText.Select(t => ToLong(t.FooterId)));
            if (ids.Any(id => !workspace.Footers.Any(f => f.FooterType == "TEXT" && f.Id == id)))
            {
                Fail(call, "404", "1-2-9-3", "A footer text to delete does not exist.");
                return;
            }
            workspace.Footers.RemoveAll(f => f.FooterType == "TEXT" && ids.Contains(f.Id));
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        /// <summary>
        /// A new footer image at a free position from 1 to 5, from the uploaded file.
        /// </summary>
        private void CreateFooterImage(ServerCall call)
        {
            Workspace workspace = Managing(call);
            if (workspace == null)
            {
                return;
            }
            CommRequest.WorkspaceFooterImageRequest request = Replies.Read<CommRequest.WorkspaceFooterImageRequest>(call["xml"]);
            UploadedFile file = call.Files.FirstOrDefault();
            int order = request != null ? Position(request.FooterOrderNo, ImagePositions) : 0;
            if (order == 0 || file == null || workspace.Footers.Any(f => f.FooterType == "IMAGE" && f.OrderNo == order))
            {
                Fail(call, "400", "1-2-9-4", "A footer image needs a free position from 1 to 5 and an image file.");
                return;
            }
            workspace.Footers.Add(new Footer
            {
                Id = Store.NewId(),
                ImageId = Store.NewId(),
                FooterType = "IMAGE",
                OrderNo = order,
                Url = request.FooterURL ?? "",
                ImageName = file.FileName,
                Image = file.Content
            });
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        /// <summary>
        /// The footer image named by its image id gets the new position and link, and the new file when one is uploaded.
        /// </summary>
        private void UpdateFooterImage(ServerCall call)
        {
            Workspace workspace = Managing(call);
            if (workspace == null)
            {
                return;
            }
            CommRequest.WorkspaceFooterImageRequest request = Replies.Read<CommRequest.WorkspaceFooterImageRequest>(call["xml"]);
            Footer footer = request != null ? workspace.Footers.FirstOrDefault(f => f.FooterType == "IMAGE" && f.ImageId == ToLong(request.FooterId)) : null;
            int order = request != null ? Position(request.FooterOrderNo, ImagePositions) : 0;
            if (footer == null || order == 0 || workspace.Footers.Any(f => f != footer && f.FooterType == "IMAGE" && f.OrderNo == order))
            {
                Fail(call, footer == null ? "404" : "400", "1-2-9-5", "The footer image does not exist or its position is not free.");
                return;
            }
            footer.OrderNo = order;
            footer.Url = request.FooterURL ?? "";
            UploadedFile file = call.Files.FirstOrDefault();
            if (file != null)
            {
                footer.ImageId = Store.NewId();
                footer.ImageName = file.FileName;
                footer.Image = file.Content;
            }
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        private void DeleteFooterImage(ServerCall call)
        {
            Workspace workspace = Managing(call);
            if (workspace == null)
            {
                return;
            }
            CommRequest.WorkspaceFooterImageRequest request = Replies.Read<CommRequest.WorkspaceFooterImageRequest>(call["xml"]);
            Footer footer = request != null ? workspace.Footers.FirstOrDefault(f => f.FooterType == "IMAGE" && f.ImageId == ToLong(request.FooterId)) : null;
            if (footer == null)
            {
                Fail(call, "404", "1-2-9-5", "The footer image to delete does not exist.");
                return;
            }
            workspace.Footers.Remove(footer);
            workspace.Touch();
            Ok(call, new ArcReply.WorkspaceFooterTextResponse());
        }

        private void FooterImageFile(ServerCall call)
        {
            Workspace workspace = Participating(call);
            if (workspace == null)
            {
                return;
            }
            Footer footer = string.Equals(call["type"], "FOOTER", StringComparison.OrdinalIgnoreCase)
                ? workspace.Footers.FirstOrDefault(f => f.FooterType == "IMAGE" && f.ImageId == ToLong(call["attachmentId"]))
                : null;
            if (footer == null)
            {
                Fail(call, "404", "1-2-9-6", "Attachment " + call["attachmentId"] + " does not exist.");
                return;
            }
            call.Reply(200, "application/octet-stream", footer.Image);
        }

        /// <summary>
        /// The agreement page: one entry, or a public and a private one where the workspace has both
        /// sides. A workspace without a page shows it never.
        /// </summary>
        private void SplashPage(ServerCall call)
        {
            Workspace workspace = Participating(call);
            if (workspace == null)
            {
                return;
            }
            Splash splash = workspace.Splash ?? new Splash { Required = "F", AcceptText = "agree" };
            bool sides = workspace.IsOn("PUBLIC_PRIVATE_ENABLED");
            List<ArcReply.WorkspaceSplash> pages = new List<ArcReply.WorkspaceSplash>();
            pages.Add(Page(splash, sides ? "PUBLIC" : null, splash.Text));
            if (sides)
            {
                pages.Add(Page(splash, "PRIVATE", splash.PrivateText));
            }
            ArcReply.WorkspaceSplashGetResponse reply = new ArcReply.WorkspaceSplashGetResponse();
            reply.WorkspaceSplash = pages.ToArray();
            Ok(call, reply);
        }

        private static ArcReply.WorkspaceSplash Page(Splash splash, string splashType, string text)
        {
            ArcReply.WorkspaceSplash page = new ArcReply.WorkspaceSplash();
            page.DisplayType = splash.Display;
            page.SplashType = splashType;
            page.SplashText = text ?? "";
            page.AcceptText = splash.AcceptText;
            page.SplashUrl = splash.Url;
            page.HasImage = Replies.Flag(splash.Image != null);
            page.SplashImageName = splash.Image != null ? splash.ImageName : null;
            return page;
        }

        /// <summary>
        /// Stores the page: how often it shows, its texts, button, link and image (an uploaded file
        /// replaces it, hasImage F removes it).
        /// </summary>
        private void UpdateSplashPage(ServerCall call)
        {
            Workspace workspace = Managing(call);
            if (workspace == null)
            {
                return;
            }
            WireRequest.WorkspaceSplashUpdateRequest request = Replies.Read<WireRequest.WorkspaceSplashUpdateRequest>(call["xml"]);
            if (request == null || request.WorkspaceSplash == null || request.WorkspaceSplash.Length == 0)
            {
                Fail(call, "400", "1-2-9-7", "The splash update request could not be read.");
                return;
            }
            ArcReply.WorkspaceSplash main = request.WorkspaceSplash.FirstOrDefault(p => p.SplashType != "PRIVATE") ?? request.WorkspaceSplash[0];
            ArcReply.WorkspaceSplash privatePage = request.WorkspaceSplash.FirstOrDefault(p => p.SplashType == "PRIVATE");
            string display = (main.DisplayType ?? "").ToUpperInvariant();
            if (display != "DISPLAY_NEVER" && display != "DISPLAY_ONCE" && display != "DISPLAY_EVERYTIME")
            {
                Fail(call, "400", "1-2-9-8", "Unknown splash display type " + main.DisplayType + ".");
                return;
            }
            Splash splash = workspace.Splash ?? new Splash();
            splash.DisplayType = display;
            splash.Required = Replies.Flag(display != "DISPLAY_NEVER");
            splash.Text = main.SplashText ?? "";
            if (privatePage != null)
            {
                splash.PrivateText = privatePage.SplashText ?? "";
            }
            splash.AcceptText = string.IsNullOrEmpty(main.AcceptText) ? splash.AcceptText : main.AcceptText;
            splash.Url = main.SplashUrl ?? "";
            UploadedFile file = call.Files.FirstOrDefault();
            if (file != null)
            {
                splash.Image = file.Content;
                splash.ImageName = file.FileName;
            }
            else if (main.HasImage == "F")
            {
                splash.Image = null;
                splash.ImageName = "";
            }
            workspace.Splash = splash;
            workspace.Touch();
            Ok(call, new WireReply.WorkspaceSplashUpdateResponse());
        }

        private void SplashImage(ServerCall call)
        {
            Workspace workspace = Participating(call);
            if (workspace == null)
            {
                return;
            }
            if (workspace.Splash == null || workspace.Splash.Image == null)
            {
                Fail(call, "404", "1-2-9-9", "Workspace " + workspace.Id + " has no splash image.");
                return;
            }
            call.Reply(200, "application/octet-stream", workspace.Splash.Image);
        }
    }
}
