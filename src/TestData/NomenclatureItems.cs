/*
 * Holds a fixed catalog of test data as static readonly fields: modifier groups built from a name,
 * a code, a number and a deferred member list, and nomenclature items built from a name, a decimal
 * price, a code, a number and, where given, their groups, an array of attached items, a further
 * decimal and an array of strings. C# runs these static initializers top to bottom, so an item or
 * dish can refer only to fields declared above it. Groups come first and name their members
 * through lambdas, while items pass the finished group objects directly. Each item-to-group link
 * is written twice, once in the item's group list and once in the group's lambda, and a dish's
 * item array is kept apart from both. The two lists at the end are built by
 * TestDataHelper.Enumerate from this class's type and are declared last. The compiler's
 * missing-XML-comment warning CS1591 is switched off for the file and restored after it.
 */
#pragma warning disable 1591
#region

using System.Collections.Generic;

#endregion

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>
    /// Номенклатура для переноса
    /// </summary>
    public static class NomenclatureItems
    {
        #region Модификаторы

        /// <summary>
        /// Ketchup, Mayonnaise, WarmUp and Salt are declared further down, so the list is built only
        /// when the group's items are first read, once every field is assigned. The same applies
        /// to every group in this region.
        /// </summary>
        public static readonly NomenclatureModifiersGroup ModGroupModifiers = new NomenclatureModifiersGroup("Модификаторы", "0001", 1,
            () => new List<NomenclatureItem>
            {
                Ketchup,
                Mayonnaise,
                WarmUp,
                Salt
            });

        /// <summary>
        /// The group's third argument (23) is one less than FriedWings' number (24), so a
        /// renumbering on either side should be checked against the other.
        /// </summary>
        public static readonly NomenclatureModifiersGroup ModGroupModNotDependOnQuantity = new NomenclatureModifiersGroup("Модификаторы не зависят от кол", "0002", 23,
            () => new List<NomenclatureItem>
            {
                PaperNapkin,
                WetNapkin,
            });

        /// <summary>
        /// The three sauces are also written out one by one in the item arrays of FrenchFries,
        /// CountryPotatoes and the three pizzas, and TarTarSauce alone in Borscht's. Those arrays
        /// are separate objects, so a sauce added here also has to be added to each array for those
        /// dishes to list it.
        /// </summary>
        public static readonly NomenclatureModifiersGroup ModGroupSauces = new NomenclatureModifiersGroup("Соусы", "0006", 57,
            () => new List<NomenclatureItem>
            {
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce
            });

        /// <summary>
        /// Its members cost 20m, 30m and 30m, while the similarly named main ingredients in the
        /// next group cost 0m. Each member names only this group, so the two sets stay distinct
        /// objects with different codes.
        /// </summary>
        public static readonly NomenclatureModifiersGroup ModGroupAdditionalIngredients = new NomenclatureModifiersGroup("Дополнительные ингредиенты", "0005", 41,
            () => new List<NomenclatureItem>
            {
                AdditionalSausage,
                AdditionalCutlet,
                AdditionalFish
            });

        /// <summary>
        /// Burger and SandwichWithModifiers are the dishes that attach this group. Its members map
        /// code to number with a fixed offset of 4 (0041 → 45, 0043 → 47), while the group's own
        /// number is 40.
        /// </summary>
        public static readonly NomenclatureModifiersGroup ModGroupMainIngredients = new NomenclatureModifiersGroup("Основные ингредиенты", "0004", 40,
            () => new List<NomenclatureItem>
            {
                SausageAsMod,
                CutletAsMod,
                FishAsMod
            });

        /// <summary>
        /// The 19 members are in Cyrillic alphabetical order of their names, not in code order. The
        /// same 19 are repeated in this order as the first half of Pancakes' item array, so edits
        /// here need the matching edit there. The group's number 118 sits directly below NutMix's
        /// 119, the lowest number among its members.
        /// </summary>
        public static readonly NomenclatureModifiersGroup SweetFilling = new NomenclatureModifiersGroup("Сладкая начинка", "0102", 118,
            () => new List<NomenclatureItem>
            {
                ApricotJam,
                Oranges,
                Bananas,
                CherryJam,
                PearJam,
                Caramel,
                StrawberriesAndAlmonds,
                StrawberryAndCream,
                LemonsAndMeringue,
                Honey,
                SeaBuckthornJam,
                NutMix,
                CottageCheeseAndRaisins,
                FruitMix,
                BlueberryJam,
                Chocolate,
                CinnamonAndApples,
                AppleJam,
                BerryMix
            });

        /// <summary>
        /// Like SweetFilling, it has 19 members in alphabetical order of name. The same 19, in the
        /// same order, form the second half of Pancakes' item array, after the sweet fillings.
        /// </summary>
        public static readonly NomenclatureModifiersGroup NotSweetFilling = new NomenclatureModifiersGroup("Несладкая начинка", "0103", 138,
            () => new List<NomenclatureItem>
            {
                AvocadoAndEgg,
                EggplantTomatoesAndGarlic,
                BulgarianPepperCheeseAndGarlic,
                MushroomsInCreamSauce,
                ZucchiniAndCheese,
                Cabbage,
                PotatoesAndMushrooms,
                SausageMix,
                MincedChicken,
                ChickenInCheeseSauce,
                SalmonAndDill,
                SeaMix,
                ChoppedMeat,
                BeetGarlicAndWalnut,
                SalmonAndMascarpone,
                CheeseAndBroccoli,
                CheeseAndSpinach,
                Tuna,
                FriedEggsWithHam
            });

        /// <summary>
        /// Hookah is the only dish that attaches this group, and its item array holds exactly these
        /// two members.
        /// </summary>
        public static readonly NomenclatureModifiersGroup HookanModifiers = new NomenclatureModifiersGroup("Модификаторы для кальяна", "0003", 32,
            () => new List<NomenclatureItem>
            {
                BananaTobacco,
                StrawberryTobacco
            });

        /// <summary>
        /// The members are listed as WithoutCheese, DoubleCheese, StandartCheese, which is not
        /// their code order (00083, 00085, 00084). All three cost 0m.
        /// </summary>
        public static readonly NomenclatureModifiersGroup Cheese = new NomenclatureModifiersGroup("Сыр", "0009", 90,
            () => new List<NomenclatureItem>
            {
                WithoutCheese,
                DoubleCheese,
                StandartCheese
            });

        /// <summary>
        /// The three pizzas list this group third among their groups and repeat its six members in
        /// this same order in their item arrays.
        /// </summary>
        public static readonly NomenclatureModifiersGroup VegeterianPizzaToppings = new NomenclatureModifiersGroup("Топпинги пиццы вегетарианские", "0008", 83,
            () => new List<NomenclatureItem>
            {
                Onion,
                Olives,
                BulgarianPepper,
                ChilliPepper,
                Tomatoes,
                Champignons
            });

        /// <summary>
        /// VegeterianPizza attaches this group as well as the vegetarian one. Member prices differ,
        /// from Chicken at 15m up to Beef at 50m, and its code 0007 is lower than the vegetarian
        /// group's 0008 although it is declared after it.
        /// </summary>
        public static readonly NomenclatureModifiersGroup MeatPizzaToppings = new NomenclatureModifiersGroup("Топпинги пиццы мясные", "0007", 76,
            () => new List<NomenclatureItem>
            {
                Bacon,
                Beef,
                Calamari,
                Chicken,
                Salami,
                Cervelat
            });

        /// <summary>
        /// Members are listed in a different order from their codes (00093, 00094, 00092, 00091),
        /// and the pizzas' item arrays keep this listed order.
        /// </summary>
        public static readonly NomenclatureModifiersGroup Dough = new NomenclatureModifiersGroup("Тесто", "0010", 99,
            () => new List<NomenclatureItem>
            {
                WithoutGluten,
                WithBran,
                Thick,
                Thin
            });

        #endregion

        #region Товары

        /// <summary>
        /// Items point to their group by passing the finished group object in a plain List. That
        /// works because every group field is declared above, so its value is already set when this
        /// initializer runs; only the reverse direction needs the group's lambda.
        /// </summary>
        public static readonly NomenclatureItem Salt = new NomenclatureItem("Мод. Соль", 10m, "0002", 2,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            });

        /// <summary>
        /// Mayonnaise is attached directly by Sandwich, Baguette, Hamburger, FrenchFries and all
        /// three pizzas, so removing or replacing it means editing all seven arrays.
        /// </summary>
        public static readonly NomenclatureItem Mayonnaise = new NomenclatureItem("Мод. Майонез", 10m, "0003", 3,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            });

        /// <summary>
        /// Priced 0m, WarmUp is the one member of ModGroupModifiers without a charge; the other
        /// three cost 10m.
        /// </summary>
        public static readonly NomenclatureItem WarmUp = new NomenclatureItem("Мод. Подогреть", 0m, "0004", 4,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            });

        public static readonly NomenclatureItem Ketchup = new NomenclatureItem("Мод. Кетчуп", 10m, "0005", 5,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            });

        /// <summary>
        /// Passes only the four required values, and no group lambda lists it. FrenchFries still
        /// carries it in its item array, which shows a dish's items are not limited to members of
        /// the groups it attaches.
        /// </summary>
        public static readonly NomenclatureItem Toothpick = new NomenclatureItem("Зубочистка", 0m, "0036", 38
           );
        /// <summary>
        /// Both Cake and MashedPotatoes read this field while they are being initialized, so it has
        /// to stay above both of them.
        /// </summary>
        public static readonly NomenclatureItem Container = new NomenclatureItem("Контейнер", 15m, "0018", 18
         );
        /// <summary>
        /// Sugar and Cream, declared next, appear only in Tea's item array further down.
        /// </summary>
        public static readonly NomenclatureItem Sugar = new NomenclatureItem("Сахар", 5m, "0052", 56
           );
        public static readonly NomenclatureItem Cream = new NomenclatureItem("Сливки", 0m, "0059", 64
         );

        /// <summary>
        /// Besides its group, PaperNapkin is listed directly in FriedWings, RoastChickenLeg and all
        /// three pizzas. The pizzas list it without attaching ModGroupModNotDependOnQuantity.
        /// </summary>
        public static readonly NomenclatureItem PaperNapkin = new NomenclatureItem("Бумажная салфетка", 3m, "0021", 21,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModNotDependOnQuantity
            });

        /// <summary>
        /// WetNapkin appears only in FriedWings and RoastChickenLeg, and both of those also attach
        /// its group.
        /// </summary>
        public static readonly NomenclatureItem WetNapkin = new NomenclatureItem("Влажная салфетка", 3m, "0022", 22,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModNotDependOnQuantity
            });

        /// <summary>
        /// The sauce numbers run 60, 59, 58 in declaration order, each five above its code (0055 →
        /// 60, 0053 → 58).
        /// </summary>
        public static readonly NomenclatureItem TarTarSauce = new NomenclatureItem("Соус тартар", 5m, "0055", 60,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupSauces
            });

        public static readonly NomenclatureItem ThousandIslandsSauce = new NomenclatureItem("Соус тысяча островов", 20m, "0054", 59,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupSauces
            });

        public static readonly NomenclatureItem CheeseSauce = new NomenclatureItem("Сырный соус", 0m, "0053", 58,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupSauces
            });

        /// <summary>
        /// Also the only entry in OneSecondDish's item array, which attaches it without any group.
        /// </summary>
        public static readonly NomenclatureItem AdditionalSausage = new NomenclatureItem("Доп Колбаса", 20m, "0038", 42,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupAdditionalIngredients
            });

        public static readonly NomenclatureItem AdditionalCutlet = new NomenclatureItem("Доп Котлета", 30m, "0039", 48,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupAdditionalIngredients
            });

        public static readonly NomenclatureItem AdditionalFish = new NomenclatureItem("Доп Рыба", 30m, "0040", 44,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupAdditionalIngredients
            });

        /// <summary>
        /// Priced 0m, unlike AdditionalSausage at 20m. The two are separate objects with different
        /// codes (0041 and 0038), each tied to its own group, so a test has to use the one that
        /// matches the group it works with.
        /// </summary>
        public static readonly NomenclatureItem SausageAsMod = new NomenclatureItem("Колбаса", 0m, "0041", 45,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupMainIngredients
            });

        public static readonly NomenclatureItem CutletAsMod = new NomenclatureItem("Котлета", 0m, "0042", 46,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupMainIngredients
            });

        public static readonly NomenclatureItem FishAsMod = new NomenclatureItem("Рыба", 0m, "0043", 47,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupMainIngredients
            });

        /// <summary>
        /// Every filling item passes 0m and a list holding a single group. Sweet fillings keep a
        /// step of 10 from code to number, as here with 00119 → 129 or NutMix with 00109 → 119.
        /// </summary>
        public static readonly NomenclatureItem ApricotJam = new NomenclatureItem("Абрикосовый джем", 0m, "00119", 129,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem Oranges = new NomenclatureItem("Апельсины", 0m, "00115", 125,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem Bananas = new NomenclatureItem("Бананы", 0m, "00114", 124,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem CherryJam = new NomenclatureItem("Вишневый джем", 0m, "00120", 130,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem PearJam = new NomenclatureItem("Грушевый джем", 0m, "00118", 128,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem Caramel = new NomenclatureItem("Карамель", 0m, "00111", 121,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem StrawberriesAndAlmonds = new NomenclatureItem("Клубника и миндаль", 0m, "00112", 122,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem StrawberryAndCream = new NomenclatureItem("Клубника со сливками", 0m, "00124", 134,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem LemonsAndMeringue = new NomenclatureItem("Лимоны с безе", 0m, "00116", 126,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem Honey = new NomenclatureItem("Мед", 0m, "00113", 123,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem SeaBuckthornJam = new NomenclatureItem("Облепиховый джем", 0m, "00126", 136,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem NutMix = new NomenclatureItem("Ореховый микс", 0m, "00109", 119,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem CottageCheeseAndRaisins = new NomenclatureItem("Творог и изюм", 0m, "00123", 133,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem FruitMix = new NomenclatureItem("Фруктовый микс", 0m, "00125", 135,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem BlueberryJam = new NomenclatureItem("Черничный джем", 0m, "00121", 131,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem Chocolate = new NomenclatureItem("Шоколад", 0m, "00110", 120,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem CinnamonAndApples = new NomenclatureItem("Яблоки с корицей", 0m, "00127", 137,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem AppleJam = new NomenclatureItem("Яблочный джем", 0m, "00117", 127,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        public static readonly NomenclatureItem BerryMix = new NomenclatureItem("Ягодный микс", 0m, "00122", 132,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling
            });

        /// <summary>
        /// Non-sweet fillings use the same shape as the sweet ones, but the step from code to
        /// number is 11, as here with 00146 → 157 or PotatoesAndMushrooms with 00128 → 139.
        /// </summary>
        public static readonly NomenclatureItem AvocadoAndEgg = new NomenclatureItem("Авокадо и яйцо", 0m, "00146", 157,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem EggplantTomatoesAndGarlic = new NomenclatureItem("Баклажаны с помидорами и чесноком", 0m, "00141", 152,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem BulgarianPepperCheeseAndGarlic = new NomenclatureItem("Болгарский перец с сыром и чесноком", 0m, "00142", 153,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem MushroomsInCreamSauce = new NomenclatureItem("Грибы в сливочном соусе", 0m, "00137", 148,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem ZucchiniAndCheese = new NomenclatureItem("Кабачки с сыром", 0m, "00140", 151,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem Cabbage = new NomenclatureItem("Капуста", 0m, "00138", 149,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem PotatoesAndMushrooms = new NomenclatureItem("Картофель с грибами", 0m, "00128", 139,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem SausageMix = new NomenclatureItem("Колбасный микс", 0m, "00144", 155,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem MincedChicken = new NomenclatureItem("Куриный фарш", 0m, "00129", 140,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem ChickenInCheeseSauce = new NomenclatureItem("Курица в сырном соусе", 0m, "00136", 147,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem SalmonAndDill = new NomenclatureItem("Лосось и укроп", 0m, "00130", 141,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem SeaMix = new NomenclatureItem("Морской микс", 0m, "00143", 154,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem ChoppedMeat = new NomenclatureItem("Мясной фарш", 0m, "00135", 146,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem BeetGarlicAndWalnut = new NomenclatureItem("Свекла с чесноком и грецким орехом", 0m, "00139", 150,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem SalmonAndMascarpone = new NomenclatureItem("Семга и маскарпоне", 0m, "00131", 142,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem CheeseAndBroccoli = new NomenclatureItem("Сыр с брокколи", 0m, "00134", 145,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem CheeseAndSpinach = new NomenclatureItem("Сыр со шпинатом", 0m, "00133", 144,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem Tuna = new NomenclatureItem("Тунец", 0m, "00145", 156,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        public static readonly NomenclatureItem FriedEggsWithHam = new NomenclatureItem("Яичница с ветчиной", 0m, "00132", 143,
            new List<NomenclatureModifiersGroup>
            {
                NotSweetFilling
            });

        /// <summary>
        /// decimal.Zero is the same value as the 0m literal used elsewhere; both tobaccos are
        /// priced this way.
        /// </summary>
        public static readonly NomenclatureItem BananaTobacco = new NomenclatureItem("Банановый табак", decimal.Zero, "0032", 34,
            new List<NomenclatureModifiersGroup>
            {
                HookanModifiers
            });

        public static readonly NomenclatureItem StrawberryTobacco = new NomenclatureItem("Клубничный табак", decimal.Zero, "0031", 33,
            new List<NomenclatureModifiersGroup>
            {
                HookanModifiers
            });

        /// <summary>
        /// Cheese items use a step of 8 from code to number: 00083 → 91 here, 00084 → 92 for
        /// StandartCheese and 00085 → 93 for DoubleCheese.
        /// </summary>
        public static readonly NomenclatureItem WithoutCheese = new NomenclatureItem("Без сыра", 0m, "00083", 91,
            new List<NomenclatureModifiersGroup>
            {
                Cheese
            });

        public static readonly NomenclatureItem DoubleCheese = new NomenclatureItem("Двойной сыр", 0m, "00085", 93,
            new List<NomenclatureModifiersGroup>
            {
                Cheese
            });

        public static readonly NomenclatureItem StandartCheese = new NomenclatureItem("Стандартный сыр", 0m, "00084", 92,
            new List<NomenclatureModifiersGroup>
            {
                Cheese
            });

        /// <summary>
        /// Vegetarian toppings all cost 10m and step from code to number by 7, e.g. Onion 00078 →
        /// 85 and Tomatoes 00077 → 84.
        /// </summary>
        public static readonly NomenclatureItem Onion = new NomenclatureItem("Лук", 10m, "00078", 85,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        public static readonly NomenclatureItem Olives = new NomenclatureItem("Маслины", 10m, "00081", 88,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        public static readonly NomenclatureItem BulgarianPepper = new NomenclatureItem("Перец болгарский", 10m, "00079", 86,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        public static readonly NomenclatureItem ChilliPepper = new NomenclatureItem("Перец острый", 10m, "00080", 87,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        public static readonly NomenclatureItem Tomatoes = new NomenclatureItem("Помидоры", 10m, "00077", 84,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        public static readonly NomenclatureItem Champignons = new NomenclatureItem("Шампиньоны", 10m, "00082", 89,
            new List<NomenclatureModifiersGroup>
            {
                VegeterianPizzaToppings
            });

        /// <summary>
        /// Bacon's number 89 is also the number of Champignons just above, so the two toppings
        /// share it.
        /// </summary>
        public static readonly NomenclatureItem Bacon = new NomenclatureItem("Бекон", 40m, "00071", 89,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        public static readonly NomenclatureItem Beef = new NomenclatureItem("Говядина", 50m, "00074", 80,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        public static readonly NomenclatureItem Calamari = new NomenclatureItem("Кальмары", 27m, "00073", 79,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        public static readonly NomenclatureItem Chicken = new NomenclatureItem("Курица", 15m, "00075", 81,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        public static readonly NomenclatureItem Salami = new NomenclatureItem("Салями", 35m, "00072", 78,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        public static readonly NomenclatureItem Cervelat = new NomenclatureItem("Сервелат", 17m, "00076", 82,
            new List<NomenclatureModifiersGroup>
            {
                MeatPizzaToppings
            });

        /// <summary>
        /// Dough items step from code to number by 9: Thin 00091 → 100, Thick 00092 → 101,
        /// WithoutGluten 00093 → 102.
        /// </summary>
        public static readonly NomenclatureItem WithoutGluten = new NomenclatureItem("Без глютена", 0m, "00093", 102,
            new List<NomenclatureModifiersGroup>
            {
                Dough
            });

        /// <summary>
        /// WithBran, at 15m, is the only dough member with a non-zero price.
        /// </summary>
        public static readonly NomenclatureItem WithBran = new NomenclatureItem("С отрубями", 15m, "00094", 103,
            new List<NomenclatureModifiersGroup>
            {
                Dough
            });

        public static readonly NomenclatureItem Thick = new NomenclatureItem("Толстое", 0m, "00092", 101,
            new List<NomenclatureModifiersGroup>
            {
                Dough
            });

        public static readonly NomenclatureItem Thin = new NomenclatureItem("Тонкое", 0m, "00091", 100,
            new List<NomenclatureModifiersGroup>
            {
                Dough
            });

        /// <summary>
        /// This and the next two modifiers have no group and no attached items. They reach dishes
        /// only by being listed directly: the bar modifier in the three pizzas and WareVat10, the
        /// kitchen and bakery modifiers only in the pizzas.
        /// </summary>
        public static readonly NomenclatureItem ModifierFromTheBar = new NomenclatureItem("модификатор из бара", 20m, "00086", 94);

        public static readonly NomenclatureItem ModifierFromTheKitchen = new NomenclatureItem("модификатор из кухни", 30m, "00087", 95);

        public static readonly NomenclatureItem ModifierFromTheBakery = new NomenclatureItem("модификатор из пекарни", 0m, "00102", 111);

        /// <summary>
        /// The fifth argument here is a decimal (10m), the same five-argument form that TimeService
        /// (20m) and Bottle (10m) use. WareVat10 and WareVat20 attach this item.
        /// </summary>
        public static readonly NomenclatureItem ModifierWithVat = new NomenclatureItem("модификатор с НДС", 25m, "00099", 108, 10m);
        public static readonly NomenclatureItem ModifierExcludedFromSale = new NomenclatureItem("Модификатор исключен из продажи приказом", 10m, "00165", 176);
        /// <summary>
        /// The seventh argument is the int literal 16, which converts implicitly to the decimal
        /// that other entries pass in this position (DishIncludedInSale passes 10m), so it arrives
        /// as 16m. The two nulls pass no groups and no items.
        /// </summary>
        public static readonly NomenclatureItem ModifierIncludedInSale = new NomenclatureItem("Модификатор включен в продажу по прайсу", 15m, "00200", 193, null, null, 16, null);

        #endregion

        /// <summary>
        /// Lemon sits outside the regions but above Cognac, the only entry that attaches it and
        /// reads it during its own initialization.
        /// </summary>
        public static readonly NomenclatureItem Lemon = new NomenclatureItem("Мод. Лимон", 5m, "0029", 31
            );
        /// <summary>
        /// Number 0 is the only zero number in the file. Its code 0001 is also the code of
        /// ModGroupModifiers, a different type.
        /// </summary>
        public static readonly NomenclatureItem Buterbrod = new NomenclatureItem("Блюдо Бутерброд", 50m, "0001", 0
           );
        /// <summary>
        /// Bread, Sausage and Tomato keep the number equal to the code (0012 → 12, 0013 → 13, 0014
        /// → 14).
        /// </summary>
        public static readonly NomenclatureItem Bread = new NomenclatureItem("Товар Хлеб", 20m, "0012", 12
            );
        public static readonly NomenclatureItem Sausage = new NomenclatureItem("Товар Колбаса", 100m, "0013", 13
        );
        public static readonly NomenclatureItem Tomato = new NomenclatureItem("Товар Помидор", 50m, "0014", 14
        );

        /// <summary>
        /// Passes an item array but no groups, so this five-argument call goes to the overload that
        /// takes items. Its three modifiers belong to ModGroupModifiers, yet the group itself is
        /// not attached to this dish.
        /// </summary>
        public static readonly NomenclatureItem Sandwich = new NomenclatureItem("Блюдо Сандвич", 70m, "0006", 6,
            new[]
            {
                Salt,
                Mayonnaise,
                WarmUp
            });

        /// <summary>
        /// Attaches ModGroupModifiers and all four of its members, but the array lists them as
        /// Salt, Ketchup, Mayonnaise, WarmUp instead of the group's order, so the array's order
        /// does not come from the group.
        /// </summary>
        public static readonly NomenclatureItem Baguette = new NomenclatureItem("Блюдо Багет", 80m, "0007", 7,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            },
            new[]
            {
                Salt,
                Ketchup,
                Mayonnaise,
                WarmUp
            });

        public static readonly NomenclatureItem Hamburger = new NomenclatureItem("Блюдо Гамбургер", 100m, "0008", 8,
            new[]
            {
                Mayonnaise
            });

        public static readonly NomenclatureItem AutoPrint = new NomenclatureItem("Блюдо Автопечать", 150m, "0011", 11
           );
        public static readonly NomenclatureItem Salad = new NomenclatureItem("Блюдо Салат", 120m, "0015", 15
           );
        /// <summary>
        /// Cake attaches Container and is itself attached by Tea, so it must stay below the first
        /// and above the second.
        /// </summary>
        public static readonly NomenclatureItem Cake = new NomenclatureItem("Пирожное", 50m, "0017", 17,
            new[]
            {
                Container
            });

        /// <summary>
        /// The group and the array name the same two napkins. FreeDish lists this whole dish as one
        /// of its items, so an item array can hold complete dishes as well as modifiers.
        /// </summary>
        public static readonly NomenclatureItem FriedWings = new NomenclatureItem("Жареные крылья", 100m, "0023", 24,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModNotDependOnQuantity
            },
            new[]
            {
                PaperNapkin,
                WetNapkin
            });

        /// <summary>
        /// Only ModGroupSauces is attached as a group, yet the eight-entry array also holds the
        /// four ModGroupModifiers members and Toothpick; only the last three entries belong to the
        /// attached group.
        /// </summary>
        public static readonly NomenclatureItem FrenchFries = new NomenclatureItem("Картошка фри", 55m, "0037", 39,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupSauces
            },
            new[]
            {
                Ketchup,
                Mayonnaise,
                WarmUp,
                Salt,
                Toothpick,
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce
            });

        /// <summary>
        /// Priced 0m and holding two complete dishes. Tea in turn holds FreeDish, so the nesting is
        /// two levels deep, and each level has to be declared above the entry that uses it.
        /// </summary>
        public static readonly NomenclatureItem FreeDish = new NomenclatureItem("Блюдо бесплатное", 0m, "0060", 65,
            new[]
            {
                FriedWings,
                FrenchFries
            });

        public static readonly NomenclatureItem OneSecondDish = new NomenclatureItem("Блюдо (1 сек)", 120m, "0057", 62,
            new[]
            {
                AdditionalSausage
            });

        /// <summary>
        /// The five entries mix a dish (Cake), plain items (Sugar, Cream) and the dishes FreeDish
        /// and OneSecondDish, which carry item arrays of their own.
        /// </summary>
        public static readonly NomenclatureItem Tea = new NomenclatureItem("Чай", 25m, "0051", 55,
            new[]
            {
                Cake,
                Sugar,
                Cream,
                FreeDish,
                OneSecondDish
            });

        /// <summary>
        /// Written over several lines but the same four-argument form as Toothpick. This and
        /// WeightDishOpenPrice both pass 12m and differ in code width, 0062 against 00063.
        /// </summary>
        public static readonly NomenclatureItem OpenPriceDish = new NomenclatureItem("Блюдо свободная цена",
            12m,
            "0062",
            67
        );

        public static readonly NomenclatureItem WeightDishOpenPrice = new NomenclatureItem("Весовое блюдо свободная цена",
            12m,
            "00063",
            68
        );

        /// <summary>
        /// The only dish here that passes a group list without an item array.
        /// </summary>
        public static readonly NomenclatureItem OpenPriceDishAutoPrint = new NomenclatureItem("Блюдо свободная цена с автопечатью", 25m, "0064", 69,
             new List<NomenclatureModifiersGroup>
             {
                 ModGroupModifiers
             }
        );

        public static readonly NomenclatureItem Draniki = new NomenclatureItem("Драники", 200m, "0009", 9
           );
        /// <summary>
        /// The group order (main, then additional) matches the array order, main ingredients first.
        /// Its number 48 is also AdditionalCutlet's.
        /// </summary>
        public static readonly NomenclatureItem Burger = new NomenclatureItem("Бургер", 100m, "0044", 48,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupMainIngredients,
                ModGroupAdditionalIngredients
            },
            new[]
            {
                SausageAsMod,
                CutletAsMod,
                FishAsMod,
                AdditionalSausage,
                AdditionalCutlet,
                AdditionalFish
            });

        /// <summary>
        /// Same group and the same two napkins as FriedWings, with its own code 0020 and number 20.
        /// </summary>
        public static readonly NomenclatureItem RoastChickenLeg = new NomenclatureItem("Жареная куриная ножка", 70m, "0020", 20,
           new List<NomenclatureModifiersGroup>
            {
                ModGroupModNotDependOnQuantity
            },
            new[]
            {
                PaperNapkin,
                WetNapkin
            });

        /// <summary>
        /// Holds 38 items: the 19 sweet fillings, then after the blank line the 19 non-sweet ones,
        /// each half in the same order as its group.
        /// </summary>
        public static readonly NomenclatureItem Pancakes = new NomenclatureItem("Блинчики", 250m, "00147", 158,
            new List<NomenclatureModifiersGroup>
            {
                SweetFilling,
                NotSweetFilling
            },
            new[]
            {
                ApricotJam,
                Oranges,
                Bananas,
                CherryJam,
                PearJam,
                Caramel,
                StrawberriesAndAlmonds,
                StrawberryAndCream,
                LemonsAndMeringue,
                Honey,
                SeaBuckthornJam,
                NutMix,
                CottageCheeseAndRaisins,
                FruitMix,
                BlueberryJam,
                Chocolate,
                CinnamonAndApples,
                AppleJam,
                BerryMix,

                AvocadoAndEgg,
                EggplantTomatoesAndGarlic,
                BulgarianPepperCheeseAndGarlic,
                MushroomsInCreamSauce,
                ZucchiniAndCheese,
                Cabbage,
                PotatoesAndMushrooms,
                SausageMix,
                MincedChicken,
                ChickenInCheeseSauce,
                SalmonAndDill,
                SeaMix,
                ChoppedMeat,
                BeetGarlicAndWalnut,
                SalmonAndMascarpone,
                CheeseAndBroccoli,
                CheeseAndSpinach,
                Tuna,
                FriedEggsWithHam
            });

        public static readonly NomenclatureItem Hookah = new NomenclatureItem("Кальян", 200m, "0033", 35,
            new List<NomenclatureModifiersGroup>
            {
                HookanModifiers
            },
            new[]
            {
                BananaTobacco,
                StrawberryTobacco
            });

        /// <summary>
        /// Uses the five-argument form with a trailing decimal, 20m here, like ModifierWithVat and
        /// Bottle.
        /// </summary>
        public static readonly NomenclatureItem TimeService = new NomenclatureItem("Повременная услуга", 15m, "0035", 37,
            20m
            );
        /// <summary>
        /// The explicit null for groups makes this a six-argument call, the form used by dishes
        /// with groups and items, rather than the items-only form Cake uses for the same Container.
        /// </summary>
        public static readonly NomenclatureItem MashedPotatoes = new NomenclatureItem("Картофель пюре", 50m, "0019", 19,
            null,
            new[]
            {
                Container
            });

        /// <summary>
        /// Group and array match exactly: the three sauces in the group's own order.
        /// </summary>
        public static readonly NomenclatureItem CountryPotatoes = new NomenclatureItem("Картофель по-деревенски", 60m, "0056", 61,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupSauces
            },
            new[]
            {
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce
            });

        /// <summary>
        /// Attaches ModGroupModifiers, yet its array holds Ketchup from that group and TarTarSauce
        /// from ModGroupSauces, a group this dish does not attach.
        /// </summary>
        public static readonly NomenclatureItem Borscht = new NomenclatureItem("Блюдо Борщ", 200m, "00070", 75,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupModifiers
            },
            new[]
            {
                Ketchup,
                TarTarSauce
            });

        /// <summary>
        /// Same group and the same three members as the first half of Burger's lists.
        /// </summary>
        public static readonly NomenclatureItem SandwichWithModifiers = new NomenclatureItem("Бутерброд с модификаторами", 160m, "00149", 160,
            new List<NomenclatureModifiersGroup>
            {
                ModGroupMainIngredients
            },
            new[]
            {
                SausageAsMod,
                CutletAsMod,
                FishAsMod
            });

        /// <summary>
        /// Attaches both topping groups, vegetarian and meat. The 30 array entries follow the six
        /// groups in order (3 + 3 + 6 + 6 + 4 + 4 = 26) and end with four items outside them: the
        /// bar, kitchen and bakery modifiers and PaperNapkin.
        /// </summary>
        public static readonly NomenclatureItem VegeterianPizza = new NomenclatureItem("Пицца Вегетарианская", 240m, "00088", 96,
            new List<NomenclatureModifiersGroup>
            {
                Cheese,
                ModGroupSauces,
                VegeterianPizzaToppings,
                MeatPizzaToppings,
                ModGroupModifiers,
                Dough
            },
            new[]
            {
                WithoutCheese,
                DoubleCheese,
                StandartCheese,
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce,
                Onion,
                Olives,
                BulgarianPepper,
                ChilliPepper,
                Tomatoes,
                Champignons,
                Bacon,
                Beef,
                Calamari,
                Chicken,
                Salami,
                Cervelat,
                Ketchup,
                Mayonnaise,
                WarmUp,
                Salt,
                WithoutGluten,
                WithBran,
                Thick,
                Thin,
                ModifierFromTheBar,
                ModifierFromTheKitchen,
                PaperNapkin,
                ModifierFromTheBakery
            });

        public static readonly NomenclatureItem CashProduct = new NomenclatureItem("Товар на кассе", 20m, "00160", 171);

        public static readonly NomenclatureItem CashProductPriceCategory = new NomenclatureItem("Товар ЦК на кассе", 30m, "00164", 175);

        /// <summary>
        /// Passing null for groups makes this a six-argument call. The array pairs
        /// ModifierFromTheBar, which has no extra decimal, with ModifierWithVat, which passes 10m.
        /// </summary>
        public static readonly NomenclatureItem WareVat10 = new NomenclatureItem("Товар НДС 10", 45m, "00098", 107,
            null,
            new[]
            {
                ModifierFromTheBar,
                ModifierWithVat
            });

        /// <summary>
        /// Attaches only ModifierWithVat, through the same null-groups form as WareVat10.
        /// </summary>
        public static readonly NomenclatureItem WareVat20 = new NomenclatureItem("Товар НДС 20", 100m, "00100", 109,
            null,
            new[]
            {
                ModifierWithVat
            });

        /// <summary>
        /// Passes 10m as a fifth decimal, the same form as ModifierWithVat.
        /// </summary>
        public static readonly NomenclatureItem Bottle = new NomenclatureItem("Бутылка 1л", 20m, "0065", 70,
             10m);

        /// <summary>
        /// Same six groups and the same 30-entry array as VegeterianPizza; only the name, the price
        /// 650m, the code and the number differ.
        /// </summary>
        public static readonly NomenclatureItem MeatPizza = new NomenclatureItem("Пицца Мясная", 650m, "00089", 97,
            new List<NomenclatureModifiersGroup>
            {
                Cheese,
                ModGroupSauces,
                VegeterianPizzaToppings,
                MeatPizzaToppings,
                ModGroupModifiers,
                Dough
            },
            new[]
            {
                WithoutCheese,
                DoubleCheese,
                StandartCheese,
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce,
                Onion,
                Olives,
                BulgarianPepper,
                ChilliPepper,
                Tomatoes,
                Champignons,
                Bacon,
                Beef,
                Calamari,
                Chicken,
                Salami,
                Cervelat,
                Ketchup,
                Mayonnaise,
                WarmUp,
                Salt,
                WithoutGluten,
                WithBran,
                Thick,
                Thin,
                ModifierFromTheBar,
                ModifierFromTheKitchen,
                PaperNapkin,
                ModifierFromTheBakery
            });

        public static readonly NomenclatureItem Shashlik = new NomenclatureItem("Шашлык", 400m, "00104", 113);

        public static readonly NomenclatureItem DishExcludedFromSale = new NomenclatureItem("Товар исключен из продажи приказом", 2m, "00161", 172);

        /// <summary>
        /// Code 00162 and number 173 are shared with BigTasty and Coffee below.
        /// </summary>
        public static readonly NomenclatureItem DishIncludedInSale = new NomenclatureItem("Товар включенный в продажу по прайсу", 5m, "00162", 173, null, null, 10m, null);

        public static readonly NomenclatureItem BigTasty = new NomenclatureItem("Биг Тейсти", 195m, "00162", 173, null, null, 210m, null);

        /// <summary>
        /// Passes null for the seventh argument and three name strings as the eighth, while
        /// MulledWine passes a value in both.
        /// </summary>
        public static readonly NomenclatureItem Coffee = new NomenclatureItem("Кофе", 150m, "00162", 173, null, null, null, new[] { "Большой", "Стандартный", "Маленький" });

        /// <summary>
        /// Number 169 is also HotDog's, though the codes differ (00158 and 00170).
        /// </summary>
        public static readonly NomenclatureItem MulledWine = new NomenclatureItem("Глинтвейн", 170m, "00158", 169, null, null, 180m, new[] { "Большой 1л", "Стандартный 0.5л", "Маленький 0.3л" });

        /// <summary>
        /// Seven arguments: the string array that Coffee and MulledWine pass last is left out here
        /// and in Mohito.
        /// </summary>
        public static readonly NomenclatureItem HotDog = new NomenclatureItem("Хот-дог", 60m, "00170", 169, null, null, 80m);

        public static readonly NomenclatureItem Mohito = new NomenclatureItem("Мохито", 200m, "00203", 196, null, null, 180m);

        /// <summary>
        /// Same groups and 30-entry array as the other two pizzas, and the only entry that combines
        /// groups and items with a seventh decimal (530m) and three name strings.
        /// </summary>
        public static readonly NomenclatureItem PizzaPepperoni = new NomenclatureItem("Пицца Пепперони", 300m, "00201", 194,
            new List<NomenclatureModifiersGroup>
            {
                Cheese,
                ModGroupSauces,
                VegeterianPizzaToppings,
                MeatPizzaToppings,
                ModGroupModifiers,
                Dough
            },
            new[]
            {
                WithoutCheese,
                DoubleCheese,
                StandartCheese,
                TarTarSauce,
                ThousandIslandsSauce,
                CheeseSauce,
                Onion,
                Olives,
                BulgarianPepper,
                ChilliPepper,
                Tomatoes,
                Champignons,
                Bacon,
                Beef,
                Calamari,
                Chicken,
                Salami,
                Cervelat,
                Ketchup,
                Mayonnaise,
                WarmUp,
                Salt,
                WithoutGluten,
                WithBran,
                Thick,
                Thin,
                ModifierFromTheBar,
                ModifierFromTheKitchen,
                PaperNapkin,
                ModifierFromTheBakery
            },
            530m,
            new[] { "Большая", "Средняя", "Малая" });

        /// <summary>
        /// This and the next five entries use the eight-argument form with no groups, no items and
        /// no strings, differing by the seventh decimal; Juice passes 100m there, equal to its
        /// price.
        /// </summary>
        public static readonly NomenclatureItem MorseObhepikhovy = new NomenclatureItem("Морс обхепиховый", 299m, "00174", 185, null, null, 189m, null);

        public static readonly NomenclatureItem VienneseWaffles = new NomenclatureItem("Венские вафли", 100m, "00175", 186, null, null, 110m, null);

        public static readonly NomenclatureItem Maffin = new NomenclatureItem("Маффин", 70m, "00202", 195, null, null, 80m, null);

        public static readonly NomenclatureItem Juice = new NomenclatureItem("Сок", 100m, "00178", 188, null, null, 100m, null);

        public static readonly NomenclatureItem CaesarSalad = new NomenclatureItem("Салат Цезарь", 200m, "00205", 197, null, null, 212m, null);

        public static readonly NomenclatureItem Tortilla = new NomenclatureItem("Тортилья", 300m, "00180", 190, null, null, 320m, null);

        public static readonly NomenclatureItem ColaZero = new NomenclatureItem("Cola zero", 140m, "00047", 49);

        public static readonly NomenclatureItem DishForBar = new NomenclatureItem("Блюдо для бара", 150m, "00105", 114);

        /// <summary>
        /// Attaches Lemon, which is declared near the top of this section, so its value is set when
        /// this initializer runs.
        /// </summary>
        public static readonly NomenclatureItem Cognac = new NomenclatureItem("Коньяк", 305m, "0034", 36,
            new[]
            {
                Lemon
            });

        /// <summary>
        /// Priced 0m; it shares code 00165 and number 176 with ModifierExcludedFromSale.
        /// </summary>
        public static readonly NomenclatureItem ServiceForServiceCharge = new NomenclatureItem("Услуга для сервисного сбора", 0m, "00165", 176);

        public static readonly NomenclatureItem ServiceForServiceChargeIncludedInMenu = new NomenclatureItem("Услуга для сервисного сбора включенная в меню", 0m, "00166", 177);

        /// <summary>
        /// Number 31 is also Lemon's, while the codes differ (0030 and 0029).
        /// </summary>
        public static readonly NomenclatureItem Billiards = new NomenclatureItem("Бильярд", 1000m, "0030", 31
         );

        public static readonly NomenclatureItem Bowling = new NomenclatureItem("Боулинг", 350m, "00163", 174
         );

        /// <summary>
        /// Number 175 is shared with CashProductPriceCategory; the code 00199 is this entry's own.
        /// </summary>
        public static readonly NomenclatureItem Karaoke = new NomenclatureItem("Караоке", 200m, "00199", 175, null, null, 210m, null);

        /// <summary>
        /// Declared after every item, so when this initializer runs in textual order all item
        /// fields above already hold their objects. An item field added below this line would not
        /// yet be set when it runs.
        /// </summary>
        public static readonly IList<NomenclatureItem> NomenclatureItemsValues =
              TestDataHelper.Enumerate<NomenclatureItem>(typeof(NomenclatureItems));

        /// <summary>
        /// Placed last for the same reason; the group objects it works from have existed since the
        /// top of the class.
        /// </summary>
        public static readonly IList<NomenclatureModifiersGroup> NomenclatureModifiersGroupValues =
              TestDataHelper.Enumerate<NomenclatureModifiersGroup>(typeof(NomenclatureItems));
    }
}
#pragma warning restore 1591
