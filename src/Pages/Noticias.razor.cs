/*
 * Renders the /Noticias route as a list of news cards fed by the injected Data.Application
 * service. OnInitializedAsync awaits ListaNoticias and stores the result; if the fetch is still
 * pending at the first render, the list is null and a loader is drawn, and the component renders
 * again once the await completes. A loaded empty list shows a dismissible notice, and a non-empty
 * list shows one card per item with a linked title and its time.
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

    [Route("/Noticias")]
    public class Noticias : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<p class=\"text-center text-capitalize\">Enterate de lo que sucede</p>\r\n");
            __builder.AddMarkupContent(1, "<h3 class=\"text-center text-capitalize mb-5\">Noticias</h3>");

            // Null means not loaded yet, or a JSON null body from the service; either way the
            // loader branch runs.
            if (ListaNoticias != null)
            {
                // An empty list, such as a JSON [], takes the notice branch instead of drawing
                // cards.
                if (ListaNoticias.Count() > 0)
                {
                    foreach (var Noticia in ListaNoticias)
                    {
                        // The sequence numbers stay fixed per source position and repeat on every
                        // loop pass; the renderer diffs the cards by them, so they must not vary
                        // per item.
                        __builder.OpenElement(2, "div");
                        __builder.AddAttribute(3, "class", "card mt-5 p-2");
                        __builder.OpenElement(4, "div");
                        __builder.AddAttribute(5, "class", "row");
                        __builder.AddMarkupContent(6, "<div class=\"col-md-1 text-center\"><i class=\"fa-solid fa-circle-info text-primary\" style=\"font-size: 36px;\"></i></div>\r\n                    ");
                        __builder.OpenElement(7, "div");
                        __builder.AddAttribute(8, "class", "col-md-9");
                        __builder.OpenElement(9, "a");
                        // Enlace is used as the href exactly as received and opens in a new tab.
                        __builder.AddAttribute(10, "href", Noticia.Enlace);
                        __builder.AddAttribute(11, "target", "_blank");
                        __builder.OpenElement(12, "h4");
                        __builder.AddAttribute(13, "class", "text-primary");
                        // AddContent inserts Titulo as text, so markup characters in it show
                        // literally.
                        __builder.AddContent(14, Noticia.Titulo);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(15, "\r\n                        ");
                        __builder.AddMarkupContent(16, "<small style=\"font-size: 12px;\">[La información proviene de fuentes de terceros]</small>");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(17, "\r\n                    ");
                        __builder.OpenElement(18, "div");
                        __builder.AddAttribute(19, "class", "col-md-2");
                        __builder.OpenElement(20, "p");
                        __builder.AddAttribute(21, "class", "text-success");
                        // "g" is the current culture's short date plus short time, so the printed
                        // form depends on the culture.
                        __builder.AddContent(22, Noticia.Hora.ToString("g"));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                else
                {
                    __builder.AddMarkupContent(23, "<div class=\"row mt-5\"><div class=\"col-md-6 offset-md-3\"><div class=\"alert alert-info alert-dismissible fade show\" role=\"alert\"><h1 class=\"fa-solid fa-circle-info\"></h1>\r\n                    <h4 class=\"alert-heading\"> Notificación:</h4>\r\n                    <hr>\r\n                    <p>Por el momento no se han publicado noticias.</p>\r\n                    <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"alert\" aria-label=\"Close\"></button></div></div></div>");
                }
            }
            else
            {
                __builder.AddMarkupContent(24, "<div class=\"row\"><div class=\"col-md-12 text-center\"><img src=\"images/loader.gif\" style=\"width: 50px;\"></div></div>");
            }
        }

        /// <summary>
        /// Null, not an empty list, marks the not-yet-loaded state that the render logic tests
        /// first.
        /// </summary>
        List<Models.View.NoticiaVw> ListaNoticias { get; set; } = null;


        /// <summary>
        /// A non-success status from ListaNoticias throws HttpRequestException out of this method,
        /// and the list stays null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            ListaNoticias = await Service.ListaNoticias();
        }

        /// <summary>
        /// Filled by dependency injection before OnInitializedAsync runs, so Service is set when
        /// the fetch starts.
        /// </summary>
        [Inject] Data.Application Service { get; set; }
    }
}
#pragma warning restore 1591
