using System.Globalization;
using System.Reflection;
using UnityEngine;

// The example host: builds the scene, runs its first frame, then takes one command a line in place
// of the player's taps (see the README) until the input ends or the game quits.
const BindingFlags Membros = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

Cena.Criar();
EngineLoop.Frame();
string linha;
while (!Application.quitCalled && (linha = Console.ReadLine()) != null)
{
    string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (partes.Length == 0 || partes[0].StartsWith('#'))
    {
        continue;
    }
    try
    {
        if (partes[0] == "esperar")
        {
            EngineLoop.Run(float.Parse(partes[1], CultureInfo.InvariantCulture));
        }
        else
        {
            Executar(partes[0].Split('.'), partes[1..]);
            EngineLoop.Frame();
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("erro: " + e.Message);
    }
}

// Tipo.membro[.membro...] [arg ...]: a component as FindObjectOfType finds it, or a class's static
// members; the last name is a method to call, or a field or property to set or print.
void Executar(string[] nomes, string[] args)
{
    Type tipo = typeof(Carro).Assembly.GetTypes().FirstOrDefault(t => t.Name == nomes[0]) ?? throw new Exception("tipo desconhecido: " + nomes[0]);
    object alvo = null;
    if (typeof(Component).IsAssignableFrom(tipo))
    {
        alvo = UnityEngine.Object.FindObjectOfType(tipo) ?? throw new Exception("nenhum " + nomes[0] + " ativo na cena");
    }
    for (int x = 1; x < nomes.Length - 1; x++)
    {
        alvo = Ler(tipo, alvo, nomes[x]) ?? throw new Exception(nomes[x] + " é null");
        tipo = alvo.GetType();
    }
    string nome = nomes[^1];
    // Out parameters take no arg; their values are printed after the result.
    MethodInfo metodo = tipo.GetMethods(Membros).FirstOrDefault(m => m.Name == nome && m.GetParameters().Count(p => !p.IsOut) == args.Length);
    if (metodo != null)
    {
        ParameterInfo[] parametros = metodo.GetParameters();
        object[] valores = parametros.Select((p, x) => p.IsOut ? null : Converter(args[x], p.ParameterType)).ToArray();
        object resultado = metodo.Invoke(alvo, BindingFlags.DoNotWrapExceptions, null, valores, null);
        if (metodo.ReturnType != typeof(void))
        {
            Console.WriteLine(resultado);
        }
        parametros.Where(p => p.IsOut).ToList().ForEach(p => Console.WriteLine(valores[p.Position]));
    }
    else if (args.Length == 0)
    {
        Console.WriteLine(Ler(tipo, alvo, nome));
    }
    else if (Membro(tipo, nome) is FieldInfo campo)
    {
        campo.SetValue(alvo, Converter(args[0], campo.FieldType));
    }
    else
    {
        PropertyInfo propriedade = (PropertyInfo)Membro(tipo, nome);
        propriedade.SetValue(alvo, Converter(args[0], propriedade.PropertyType));
    }
}

MemberInfo Membro(Type tipo, string nome)
{
    return (MemberInfo)tipo.GetField(nome, Membros) ?? tipo.GetProperty(nome, Membros) ?? throw new Exception("membro desconhecido: " + nome);
}

object Ler(Type tipo, object alvo, string nome)
{
    MemberInfo membro = Membro(tipo, nome);
    return membro is FieldInfo campo ? campo.GetValue(alvo) : ((PropertyInfo)membro).GetValue(alvo);
}

// Numbers, true/false, enum names, and for a GameObject or component the name of an active object.
object Converter(string valor, Type tipo)
{
    if (tipo.IsEnum)
    {
        return Enum.Parse(tipo, valor);
    }
    if (typeof(UnityEngine.Object).IsAssignableFrom(tipo))
    {
        GameObject go = GameObject.Find(valor) ?? throw new Exception("nenhum objeto ativo chamado " + valor);
        return tipo == typeof(GameObject) ? go : go.GetComponent(tipo);
    }
    return Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
}
