/*
 * Renders the /Talento route as a Bootstrap accordion with one collapsible item per presenter from
 * the injected service. OnInitializedAsync awaits ListaTalento; while the list is null a loader is
 * drawn, an empty list shows a notice, and otherwise each item pairs a header button with a
 * collapse panel holding the photo and description. Header and panel are linked by ids built from
 * the record's Id, and every panel names the accordion as its parent so opening one closes the
 * others.
 */
#pragma warning disable 1591

namespace EvlaTo.Pages
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using EvlaTo;

    [Route("/Talento")]
    public class Talento : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<p class=\"text-center text-capitalize\">Tus artistas y locutores favoritos</p>\r\n");
            __builder.AddMarkupContent(1, "<h3 class=\"text-center text-capitalize\">Talento</h3>");

            // Null means the fetch has not completed, so the loader branch runs.
            if (ListaTalento != null)
            {
                // An empty list, such as a JSON [], shows the dismissible notice instead of the
                // accordion.
                if(ListaTalento.Count() > 0)
                {
                    __builder.OpenElement(2, "div");
                    __builder.AddAttribute(3, "class", "accordion");
                    __builder.AddAttribute(4, "id", "accordionTalento");

                    foreach (var Locutor in ListaTalento)
                    {
                        // For Id 7 these are Collapse7 and Heading7; the button targets its panel
                        // and the panel names its heading by these ids, so Ids must be unique
                        // within the list.
                        var IdItem = $"Collapse{Locutor.Id}";
                        var Heading = $"Heading{Locutor.Id}";
                        // Default photo kept when Fotografia is null.
                        var FotografiaURL = "images/talento.jpg";

                        if (Locutor.Fotografia != null)
                        {
                            // Non-null bytes are inlined as a base64 data URI typed image/jpg; an
                            // empty array is non-null and yields a data URI with no data.
                            FotografiaURL = "data:image/jpg;base64," + Convert.ToBase64String(Locutor.Fotografia);
                        }

                        __builder.OpenElement(5, "div");
                        __builder.AddAttribute(6, "class", "accordion-item");
                        __builder.OpenElement(7, "h2");
                        __builder.AddAttribute(8, "class", "accordion-header");
                        __builder.AddAttribute(9, "id", Heading);
                        __builder.OpenElement(10, "button");
                        // Every item starts collapsed, since the panels below never get the "show"
                        // class.
                        __builder.AddAttribute(11, "class", "accordion-button collapsed");
                        __builder.AddAttribute(12, "type", "button");
                        __builder.AddAttribute(13, "data-bs-toggle", "collapse");
                        __builder.AddAttribute(14, "data-bs-target", "#" + IdItem);
                        __builder.AddAttribute(15, "aria-controls", IdItem);
                        __builder.AddContent(16, Locutor.Nombre);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(17, "\r\n                    ");
                        __builder.OpenElement(18, "div");
                        __builder.AddAttribute(19, "id", IdItem);
                        __builder.AddAttribute(20, "class", "accordion-collapse collapse");
                        __builder.AddAttribute(21, "aria-labelledby", Heading);
                        // Bootstrap closes any other open item inside #accordionTalento when this
                        // one opens.
                        __builder.AddAttribute(22, "data-bs-parent", "#accordionTalento");
                        __builder.OpenElement(23, "div");
                        __builder.AddAttribute(24, "class", "accordion-body");
                        __builder.OpenElement(25, "div");
                        __builder.AddAttribute(26, "class", "row");
                        __builder.OpenElement(27, "div");
                        __builder.AddAttribute(28, "class", "col-md-4 mt-2");
                        __builder.OpenElement(29, "div");
                        __builder.AddAttribute(30, "class", "img-thumbnail");
                        __builder.OpenElement(31, "img");
                        __builder.AddAttribute(32, "src", FotografiaURL);
                        __builder.AddAttribute(33, "style", "width: 100%;");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(34, "\r\n                                ");
                        __builder.OpenElement(35, "div");
                        __builder.AddAttribute(36, "class", "col-md-8 mt-2");
                        __builder.OpenElement(37, "p");
                        // AddContent inserts Descripcion as text, so markup characters in it show
                        // literally.
                        __builder.AddContent(38, Locutor.Descripcion);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        // These four closes end the row, accordion-body, collapse div and
                        // accordion-item, keeping the opens and closes of each item balanced.
                        __builder.CloseElement();
                    }

                    // Closes the accordion container opened before the loop.
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddMarkupContent(39, "<div class=\"row mt-5\"><div class=\"col-md-6 offset-md-3\"><div class=\"alert alert-info alert-dismissible fade show\" role=\"alert\"><h1 class=\"fa-solid fa-circle-info\"></h1>\r\n                    <h4 class=\"alert-heading\"> Notificación:</h4>\r\n                    <hr>\r\n                    <p>Por el momento no se han registrado locutores.</p>\r\n                    <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"alert\" aria-label=\"Close\"></button></div></div></div>");
                }
            }
            else
            {
                __builder.AddMarkupContent(40, "<div class=\"row\"><div class=\"col-md-12 text-center\"><img src=\"images/loader.gif\" style=\"width: 50px;\"></div></div>");
            }
        }

        /// <summary>
        /// Null, not an empty list, marks the not-yet-loaded state tested first by the render
        /// logic.
        /// </summary>
        List<Models.View.TalentoVw> ListaTalento { get; set; } = null;


        /// <summary>
        /// The first render may happen before this await finishes; the component renders again once
        /// ListaTalento is set.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            ListaTalento = await Service.ListaTalento();
        }

        /// <summary>
        /// Filled by dependency injection before OnInitializedAsync runs, so Service is set when
        /// the fetch starts.
        /// </summary>
        [Inject] Data.Application Service { get; set; }
    }
}
#pragma warning restore 1591
