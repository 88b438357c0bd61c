/*
 * Exercises the web helpers and validation against MVC: select-list building, language fallback, a
 * conditional CSS class, the Numeric attribute on server and client, and controller creation
 * through the Ninject-backed resolver. The resolver test changes static MVC state that stays set
 * for the rest of the process.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Ninject;
using Vista.Web.Language;
using Vista.Web.Utilities;
using Vista.Web.Validation.Attributes;
using Xunit;

namespace Vista.Web.Tests
{
  public class Product
  {
    /// <summary>
    /// Stock is a string so the numeric check sees the raw text, and its display name gives the
    /// "Stock count" prefix the error message is expected to carry.
    /// </summary>
    [Numeric]
    [Display(Name = "Stock count")]
    public string Stock { get; set; }
  }

  public class HomeController : Controller
  {
    public HomeController(ITempDataProvider tempDataProvider)
    {
      TempDataProvider = tempDataProvider;
    }
  }

  public class JobTests
  {
    [Fact]
    public void ToSelectListUsesTheSelectorsElseTheItems()
    {
      // With selectors the value comes from i * 10, so 2 gives "20", and the text comes from the
      // label function; without selectors both fall back to the item's own string.
      var item = new[] { 2 }.ToSelectList(i => i * 10, i => "No " + i).Single();
      Assert.Equal("20", item.Value);
      Assert.Equal("No 2", item.Text);
      item = new[] { 2 }.ToSelectList().Single();
      Assert.Equal("2", item.Value);
      Assert.Equal("2", item.Text);
    }

    [Fact]
    public void GetPropertyInCorrectLangFallsBackToThePrimaryText()
    {
      // Item1 is the primary text and Item2 the alternative, which is used only when asked for and
      // not blank; a null model gives an empty string.
      Func<Tuple<string, string>, bool, string> text = (m, alt) => m.GetPropertyInCorrectLang(alt, p => p.Item1, p => p.Item2);
      Assert.Equal("Bonjour", text(Tuple.Create("Hello", "Bonjour"), true));
      Assert.Equal("Hello", text(Tuple.Create("Hello", "Bonjour"), false));
      Assert.Equal("Hello", text(Tuple.Create("Hello", " "), true));
      Assert.Empty(text(null, true));
    }

    [Fact]
    public void CssIfGivesTheClassOnlyWhenTheConditionHolds()
    {
      var html = new HtmlHelper(new ViewContext(), new ViewPage());
      Assert.Equal("on", html.CssIf(true, "on"));
      Assert.Empty(html.CssIf(false, "on"));
    }

    [Fact]
    public void NumericAllowsOnlyDigitsOrNothingWithOneMessageOnServerAndClient()
    {
      // MemberName lets TryValidateProperty find the attributes declared on Stock.
      var context = new ValidationContext(new Product(), null, null) { MemberName = "Stock" };
      Assert.True(Validator.TryValidateProperty("42", context, null));
      Assert.True(Validator.TryValidateProperty(" ", context, null));
      Assert.False(Validator.TryValidateProperty("-3", context, null));
      // The same attribute must also appear through MVC metadata as exactly one client rule of
      // type "digits" whose message matches the server-side one.
      var metadata = ModelMetadataProviders.Current.GetMetadataForProperty(() => "4x", typeof(Product), "Stock");
      var validator = ModelValidatorProviders.Providers.GetValidators(metadata, new ControllerContext()).Single();
      var rule = validator.GetClientValidationRules().Single();
      Assert.Equal("digits", rule.ValidationType);
      Assert.Equal("Stock count must be a number.", rule.ErrorMessage);
      Assert.Equal(rule.ErrorMessage, validator.Validate(null).Single().Message);
    }

    [Fact]
    public void NinjectDependencyResolverLetsMvcBuildControllers()
    {
      var kernel = new StandardKernel();
      kernel.Bind<ITempDataProvider>().To<SessionStateTempDataProvider>();
      // SetResolver replaces a static resolver, so later tests in the same process see this
      // kernel.
      DependencyResolver.SetResolver(new NinjectDependencyResolver(kernel));
      var resolver = DependencyResolver.Current;
      // HomeController has no binding, but because it is concrete the kernel builds it and fills
      // its ITempDataProvider from the binding above.
      var controller = (HomeController)resolver.GetService(typeof(HomeController));
      Assert.IsType<SessionStateTempDataProvider>(controller.TempDataProvider);
      Assert.IsType<SessionStateTempDataProvider>(resolver.GetServices(typeof(ITempDataProvider)).Single());
      // An abstract service with no binding resolves to null, not an exception.
      Assert.Null(resolver.GetService(typeof(IDisposable)));
    }
  }
}
